using UnityEngine;
using System;

[Serializable]
public class title_rect : MonoBehaviour 
{
	/// <summary>
	/// Rows are x, y, width, height on the title sheet. Row 0 is the whole sheet, and row 1 is the
	/// 960x640 backdrop.
	/// </summary>
	static public float[][]TitleScRect = new float[][]
							{	new float[]{0f   ,0f, 1024f,1024f},	//ALL
								new float[]{0f,  0f,960f,640f},		//ACTRE
								new float[]{794f,  0f,150f,70f},		//GAMESTART
								new float[]{794f,  72f,150f,70f},		//DATA CLR
								new float[]{642f,  0f,150f,70f},		//CGREC SHOW
								new float[]{642f,  72f,150f,70f},		//CGREC SHOW P
								new float[]{0f,   0f,10f, 10f} 	//最後
							};
}
