/*
 * Holds static tables of texture rectangles, one table per texture, each row giving x, y, width
 * and height in pixels. Rows have no names, so a row's position in its array is its only identity:
 * inserting or reordering a row changes the index of every later row.
 */
using UnityEngine;

/// <summary>
/// MainScRect begins with the full 1024 x 1024 sheet and a 640 x 960 area; like every table here it
/// ends with a {0, 0, 10, 10} row.
/// </summary>
[System.Serializable]
public class mainsc_rect : MonoBehaviour
{
    //ゲームで参照するテクスチャの配置.x,.y,.w,.hに項目数の配列
    public static float[][] MainScRect = {
        new float[]{ 0.0f, 0.0f, 1024.0f, 1024.0f },
        new float[]{ 0.0f, 0.0f, 640.0f, 960.0f },
        new float[]{ 686.0f, 0.0f, 56.0f, 56.0f },
        new float[]{ 904.0f, 0.0f, 120.0f, 120.0f },
        new float[]{ 904.0f, 121.0f, 120.0f, 120.0f },
        new float[]{ 904.0f, 242.0f, 120.0f, 120.0f },
        new float[]{ 642.0f, 58.0f, 250.0f, 60.0f },
        new float[]{ 642.0f, 424.0f, 151.0f, 60.0f },
        new float[]{ 795.0f, 424.0f, 36.0f, 60.0f },
        new float[]{ 642.0f, 120.0f, 192.0f, 42.0f },
        new float[]{ 642.0f, 164.0f, 140.0f, 34.0f },
        new float[]{ 852.0f, 250.0f, 42.0f, 50.0f },
        new float[]{ 982.0f, 486.0f, 34.0f, 42.0f },
        new float[]{ 784.0f, 164.0f, 86.0f, 34.0f },
        new float[]{ 642.0f, 302.0f, 195.0f, 40.0f },
        new float[]{ 642.0f, 574.0f, 195.0f, 40.0f },
        new float[]{ 744.0f, 0.0f, 84.0f, 26.0f },
        new float[]{ 744.0f, 28.0f, 84.0f, 26.0f },
        new float[]{ 839.0f, 574.0f, 104.0f, 62.0f },
        new float[]{ 642.0f, 616.0f, 104.0f, 62.0f },
        new float[]{ 833.0f, 424.0f, 183.0f, 43.0f },
        new float[]{ 0.0f, 0.0f, 10.0f, 10.0f }
    };
    
    /// <summary>
    /// Besides the full sheet and that last row, it holds one 960 x 640 area, the same size as the
    /// board plus its 64-pixel top strip in Bomber.
    /// </summary>
    public static float[][] Char01Rect = {
        new float[]{0.0f,0.0f,1024.0f,1024.0f },
        new float[]{0.0f,0.0f,960.0f,640.0f },
        new float[]{0.0f,0.0f,10.0f,10.0f }
    };
    
    /// <summary>
    /// Large tiles are 48 x 48, stepped 48 pixels along y = 65, and small tiles 32 x 32, stepped 32
    /// pixels along y = 114, matching the 48 and 32 pixel cell sizes Bomber uses; the two digit
    /// runs hold eleven 40-pixel and eleven 30-pixel wide entries. The 960 x 64 row has the size of
    /// the strip above the board.
    /// </summary>
    public static float[][] Parts01Rect = {
        new float[]{0.0f,0.0f,1024.0f,1024.0f },
        new float[]{0.0f,0.0f,960.0f,64.0f },//背景
        new float[]{0.0f,147,48.0f,48.0f },//炎
        
        new float[]{0.0f,65.0f,48.0f,48.0f },//ブロック0
        new float[]{48.0f,65.0f,48.0f,48.0f },//ブロック1
        new float[]{96.0f,65.0f,48.0f,48.0f },
        new float[]{144.0f,65.0f,48.0f,48.0f },
        new float[]{192.0f,65.0f,48.0f,48.0f },
        new float[]{240.0f,65.0f,48.0f,48.0f },
        new float[]{288.0f,65.0f,48.0f,48.0f },
        new float[]{336.0f,65.0f,48.0f,48.0f },
        new float[]{384.0f,65.0f,48.0f,48.0f },
        new float[]{432.0f,65.0f,48.0f,48.0f },
        new float[]{ 480.0f,65.0f,48.0f,48.0f },//ブロック9
        new float[]{49.0f,147,32.0f,32.0f },//ブロック爆弾2
        new float[]{ 0.0f,114,32.0f,32.0f },//ブロック爆弾
        new float[]{32.0f,114,32.0f,32.0f },
        new float[]{64.0f,114,32.0f,32.0f },
        new float[]{96.0f,114,32.0f,32.0f },
        new float[]{128.0f,114,32.0f,32.0f },
        new float[]{160.0f,114,32.0f,32.0f },
        new float[]{192.0f,114,32.0f,32.0f },
        new float[]{224.0f,114,32.0f,32.0f },
        new float[]{256.0f,114,32.0f,32.0f },
        new float[]{288.0f,114,32.0f,32.0f },
        new float[]{ 320.0f,114,32.0f,32.0f },//ブロック爆弾11

        new float[]{0.0f,196.0f,748.0f,106.0f },//Stage1 txt
        new float[]{0.0f,303.0f,853.0f,104.0f },//ColoriZeSounds txt
        
        new float[]{522.0f,408.0f ,305.0f,104.0f },//リザルト用STAGE
        new float[]{0.0f,408.0f ,260.0f,70.0f },//リザルト用内容
        new float[]{261.0f,408.0f ,260.0f,70.0f },
        new float[]{0.0f,479.0f ,260.0f,70.0f },
        new float[]{261.0f,479.0f ,260.0f,70.0f },

        new float[]{826.0f,115.0f, 182.0f, 58.0f},//COMPLETE txt

        new float[]{385.0f,115.0f ,40.0f,58.0f },  //Stage 0数字
	    new float[]{425.0f,115.0f ,40.0f,58.0f },
	    new float[]{465.0f,115.0f ,40.0f,58.0f },
	    new float[]{505.0f,115.0f ,40.0f,58.0f },
	    new float[]{545.0f,115.0f ,40.0f,58.0f },
	    new float[]{585.0f,115.0f ,40.0f,58.0f },
	    new float[]{625.0f,115.0f ,40.0f,58.0f },
	    new float[]{665.0f,115.0f ,40.0f,58.0f },
	    new float[]{705.0f,115.0f ,40.0f,58.0f },
	    new float[]{745.0f,115.0f ,40.0f,58.0f },
	    new float[]{785.0f,115.0f ,40.0f,58.0f },

        new float[]{529.0f,65.0f ,30.0f,40.0f },//命数字
        new float[]{559.0f,65.0f ,30.0f,40.0f },
        new float[]{589.0f,65.0f ,30.0f,40.0f },
        new float[]{619.0f,65.0f ,30.0f,40.0f },
        new float[]{649.0f,65.0f ,30.0f,40.0f },
        new float[]{679.0f,65.0f ,30.0f,40.0f },
        new float[]{709.0f,65.0f ,30.0f,40.0f },
        new float[]{739.0f,65.0f ,30.0f,40.0f },
        new float[]{769.0f,65.0f ,30.0f,40.0f },
        new float[]{799.0f,65.0f ,30.0f,40.0f },
	    new float[]{829.0f,65.0f ,30.0f,40.0f },
        new float[]{0.0f,0.0f,10.0f,10.0f }
    };
    
    /// <summary>
    /// After the full sheet and a 960 x 640 area come two 54-pixel-high button rectangles at y =
    /// 642 and a small tap prompt.
    /// </summary>
    public static float[][] Menu01Rect = {
        new float[]{0.0f,0.0f,1024.0f,1024.0f },
        new float[]{0.0f,0.0f,960.0f,640.0f },
        new float[]{0.0f,642.0f,470.0f,54.0f },//ContinueGame
        new float[]{472.0f,642.0f,300.0f,54.0f },//ステージ選択画面に戻る
        new float[]{787.0f,534.0f,133f,45.0f },//tap
        new float[]{0.0f,0.0f,10.0f,10.0f }
    };
    /// <summary>
    /// Every row starts at the origin and covers a whole mask; the 48 and 32 pixel sizes match the
    /// tile sizes in Parts01Rect.
    /// </summary>
    public static float[][] MaskRect = {
         new float[]{0.0f,0.0f,256.0f,256.0f },//エフェクト
         new float[]{0.0f,0.0f,48.0f, 48.0f },//炎
         new float[]{0.0f,0.0f,32.0f, 32.0f },//爆弾
         new float[]{0.0f,0.0f,10.0f,10.0f }
     };
    /// <summary>
    /// Both content rows cover a full 960 x 640 frame.
    /// </summary>
    public static float[][] VideoRect = {
        new float[]{0.0f,0.0f,960.0f,640.0f }, //LOGO
        new float[]{0.0f,0.0f,960.0f,640.0f },
        new float[]{0.0f,0.0f,10.0f,10.0f }
    };
}
