/*
 * Maps pixel coordinates to normalised positions; Init must run first. Init stores the
 * long-to-short screen ratio and an x offset of (ScRate - 1.5) / ScRate / 2: 16:9 gives about
 * 0.078 and 3:2 gives 0. GetPosi divides by the screen size, adds that offset and inverts y, and
 * SetPosition keeps z.
 */
using UnityEngine;
using System;

[Serializable]
public class TextCommon : MonoBehaviour
{
	static public float	ScRate;
	static public float	Xoffset;
	static public void Init()
	{
	float w = 0;
	float h = 0;
	
	w = Screen.width;
	h = Screen.height;
	if( w < h )
	{
		float	tmp = w;
		w = h;
		h = tmp;
	}
	ScRate = w / h;
	Xoffset = (ScRate - 1.5f) / ScRate / 2.0f;
	}
	//位置を設定する
	static public void   SetPosition( GameObject obj ,Vector2 posi )
	{
	Vector2	temp = GetPosi( (int)posi.x ,(int)posi.y );
	Vector3	position;
		
  		position = obj.transform.localPosition;
		position.x = temp.x;
		obj.transform.localPosition = position;

  		position = obj.transform.localPosition;
		position.y = temp.y;
		obj.transform.localPosition = position;
	}
	//画面内の位置をVec2で返す
	static public Vector2   GetPosi( int x ,int y )
	{
	Vector2	posi = new Vector2();
	Vector3		now;
	
		now = CharCommon.GetScreenSize();
		posi.x = x / now.x + Xoffset;
		posi.y = 1- y/ now.y ;
		return(posi);
	}
}
