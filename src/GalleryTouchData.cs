/*
 * Holds the screen-space touch rectangles that GalleryMain passes to TouchFunc.CheckTouch: one
 * table for the gallery and one for the data-clear prompt.
 */
using System;
using UnityEngine;

// タッチ判定枠保存(ギャラリー用)
[Serializable]
public class GalleryTouchData : MonoBehaviour {
	/// <summary>
	/// Entries 1 to 20 use the same origins and 183 by 125 pitch as DispGalleryMini's tiles; for
	/// example, entry 8 is (388, 207, 180, 120). The all-zero rect closes the table.
	/// </summary>
	public static Rect[] GalleryBtnRect = {// ギャラリー画面
			new Rect( 787,  20, 133,  45), // 0:BACK
			new Rect(  22*1,  82 , 180, 120 ), // 1:01 托卵を待つ
			new Rect( 183*1+22 , 82 , 180, 120 ), // 2:02
			new Rect( 183*2+22 , 82 , 180, 120 ), // 3:03
			new Rect( 183*3+22 , 82 , 180, 120 ), // 4:04
			new Rect( 183*4+22 , 82 , 180, 120 ), // 5:05
			new Rect(  22*1,  82 + 125 , 180,   120), // 6:06
			new Rect( 183*1+22 , 82 + 125 , 180  , 120), // 7:07
			new Rect( 183*2+22 , 82 + 125 , 180  , 120), // 8:08
			new Rect( 183*3+22 , 82 + 125 , 180  , 120), // 9:09
			new Rect( 183*4+22 , 82 + 125 , 180  , 120), //10:10
			new Rect(  22*1,  82 +  250 , 180 ,  120), //11:11 ＯＰＥＮ
			new Rect( 183*1+22 , 82 +  250 , 180 ,  120), //12:12 ＯＰＥＮ
			new Rect( 183*2+22 , 82 +  250 , 180 ,  120), //13:13 ＯＰＥＮ
			new Rect( 183*3+22 , 82 +  250 , 180 ,  120), //14:14 ＯＰＥＮ
			new Rect( 183*4+22 , 82 +  250 , 180 ,  120), //15:15 ＯＰＥＮ
			new Rect(  22*1,  82 + 125*3 , 180 , 120), //16:16 悪戯
			new Rect( 183*1+22 , 82 + 125*3 , 180 , 120), //17:17 妖怪ポスト
			new Rect( 183*2+22 , 82 + 125*3 , 180 , 120), //18:18 妖怪ポスト
			new Rect( 183*3+22 , 82 + 125*3 , 180 , 120), //19:19 妖怪ポスト
			new Rect( 183*4+22 , 82 + 125*3 , 180 , 120), //20:20 妖怪ポスト
			new Rect( 330,  20, 300,  54 ), // 21:Gallery文字(データ消去)
			new Rect( 0,0,0,0 ),		// 22:終端
			};
	/// <summary>
	/// Button rects for the prompt drawn by DispClrMessage, closed by an all-zero rect like the
	/// gallery table.
	/// </summary>
	public static Rect[] ClrBtnRect = {// データクリア画面
			new Rect( 417, 355,  64,  32 ), // 0:はい
			new Rect( 498, 355,  64,  32 ), // 1:いいえ
			new Rect( 0,0,0,0 ),
	};
}
