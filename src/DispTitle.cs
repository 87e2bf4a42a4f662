/*
 * Shows and removes the title background. Start copies the inspector prefab into a static, so the
 * static DisplayTitle can instantiate it, texture it from row 1 of title_rect.TitleScRect against
 * row 0, and place it at z 10. DeleteObj destroys that instance.
 */
using UnityEngine;
using System;

[Serializable]
public class DispTitle : MonoBehaviour 
{
public	GameObject TITLE_Prefab;
static	public GameObject TitlePrefab;
static	public GameObject TitleBgObj;
	
	public virtual void Start()
	{
		TitlePrefab = TITLE_Prefab;
	}
	public virtual void Update()
	{
	}
	////////////////////////////////////////////////////////
	//  タイトルの表示
	////////////////////////////////////////////////////////
	public static void	DisplayTitle()
	{
	Vector3	posi = new Vector3();

		posi.x = 0;
		posi.y = 0;
		posi.z = 10f;
		TitleBgObj = GameObject.Instantiate(TitlePrefab);
		CharCommon.SetTexture( TitleBgObj,title_rect.TitleScRect[1], title_rect.TitleScRect[0]);
		CharCommon.SetPosition( TitleBgObj, posi, title_rect.TitleScRect[1]);
	}
	////////////////////////////////////////////////////////
	//Titleパネルを破棄する
	////////////////////////////////////////////////////////
	public static void	DeleteObj()
	{
		if( TitleBgObj != null )
		{
			// The null check makes repeated calls, or a call before DisplayTitle, do nothing.
			Destroy( TitleBgObj );
			TitleBgObj = null;
		}
	}
}
