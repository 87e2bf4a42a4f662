/*
 * Runs the gallery scene as a per-frame state machine held in GalleryMainStep, an int cast to
 * GALLMAIN_STEP. It sets up input, loads saved progress, has DispGallerySc build the screen and
 * fades in, then polls the GalleryTouchData rects every frame. A chosen tile fades out, shows a
 * picture or video, waits for a tap, fades out again and returns to selection; BACK fades out to
 * the title scene. Fades follow one pattern: a call with 0 starts one, and the same call with 1 is
 * polled each frame until it returns nonzero.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Steps are listed in the order the gallery passes through them; GALLMAIN_MAX only marks the
/// count.
/// </summary>
public enum GALLMAIN_STEP
{
	GALLMAIN_AWAKE,		// 最初のモード
	GALLMAIN_INIT,
	GALLMAIN_DISP,		// 表示
	GALLMAIN_FADEIN,	// フェードイン
	GALLMAIN_SELECT,	// 選択待ち
	GALLMAIN_SELECT_WAIT,// 選択画面表示待ち
	GALLMAIN_SUB_SELECT_WAIT,// サブ選択画面表示待ち
	GALLMAIN_SUB_SELECT,// サブ選択
	GALLMAIN_SUB_SELECT_END,// サブ選択画面終了待ち
	GALLMAIN_SELECT_RETUEN,	// 選択画面へ戻る
	GALLMAIN_END,		// 終了
	GALLMAIN_DATA_CLR,	// DATACLR確認

	GALLMAIN_MAX,
};

// ギャラリー制御
[Serializable]
public class GalleryMain : MonoBehaviour {
	public  int GalleryMainStep;
	public static int iInitFlag;
	public static float	fTimer;
	public  int	ClickCnt;
	public 	int SelectNum;
	public 	int outdata;
	public 	float VideoTime;
	public 	float VideoSpeed;
	/// <summary>
	/// Static tap counters for the data-clear and unlock-all gestures; any other touch resets them,
	/// so they count only consecutive taps.
	/// </summary>
	public static int iClrClickCnt;
	public static int iKaihoClickCnt;

	//------------------------------------------------------------
	// メニュー画面でフレーム数を表示したいため(本来はゲーム中だけ)
	public virtual void OnGUI()
	{
		if(fps_check._Debug != 0){
			GUILayout.Label(fps_check.fps_info);
		}
	}
	//------------------------------------------------------------
	// Use this for initialization
	public virtual void Start () {
		GalleryMainStep = (int)GALLMAIN_STEP.GALLMAIN_AWAKE;
		ClickCnt = 0;
		iClrClickCnt = 0;
		iKaihoClickCnt = 0;
	}
	//------------------------------------------------------------
	// Update is called once per frame
	public virtual void Update () {
		fps_check.CheckFPS();
		// スタート画面の処理
		switch((GALLMAIN_STEP)GalleryMainStep){
		case GALLMAIN_STEP.GALLMAIN_AWAKE:
			// Initialisation spans three frames, one step each: input setup here, then fade start
			// and load, then building the screen.
			TouchFunc.Init();
			GalleryMainStep = (int)GALLMAIN_STEP.GALLMAIN_INIT;
			break;
		case GALLMAIN_STEP.GALLMAIN_INIT:
			system.FadeIN(0);
			// Stage values must be loaded before DISP, because DispGalleryMini reads them to
			// choose which tiles are lit.
			backup.GameDataLoad();
			GalleryMainStep = (int)GALLMAIN_STEP.GALLMAIN_DISP;
			break;
		case GALLMAIN_STEP.GALLMAIN_DISP:
			DispGallerySc.DispGallery();
			GalleryMainStep = (int)GALLMAIN_STEP.GALLMAIN_FADEIN;
			break;
		case GALLMAIN_STEP.GALLMAIN_FADEIN:
			if(system.FadeIN(1) != 0){
				system.DeleteFadeInOut();
				GameSound.PlayBGM((int)GameBGM_CODE.BGM_GALLERY);
				GalleryMainStep = (int)GALLMAIN_STEP.GALLMAIN_SELECT;
			}
			break;
		// 選択待ち
		case GALLMAIN_STEP.GALLMAIN_SELECT:
			outdata = TouchFunc.CheckTouch(GalleryTouchData.GalleryBtnRect);
			// Code 22 skips the click sound and BGM fade. Any other nonzero code ends a data-clear
			// streak, and any nonzero code but 21 ends an unlock streak.
			if(outdata != 0 && outdata != 22){// Click音
				GameSound.PlaySE((int)GameSE_CODE.SE_SELECT,1);
				GameSound.FadeOutStart();
				iClrClickCnt = 0;
			}
			if(outdata != 0 && outdata != 21){// 全解放カウントリセット
				iKaihoClickCnt = 0;
			}
			switch(outdata){
			case 0://なし
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
				break;
			case 1://BACK
				system.FadeOUT(0);
				GalleryMainStep = (int)GALLMAIN_STEP.GALLMAIN_END;
				break;
			// Codes 7 to 11 are the second row. Each opens only when iStage2 reaches its position
			// in the row, matching the lit tiles, and sets SelectNum to tile index 5 to 9.
			case 7://1
				if(backup.iStage2 >=0){
					SelectNum = 5;
					system.FadeOUT(0);
					GalleryMainStep = (int)GALLMAIN_STEP.GALLMAIN_SELECT_WAIT;
				}
				break;
			case 8://2
				if(backup.iStage2 >=1){
					SelectNum = 6;
					system.FadeOUT(0);
					GalleryMainStep = (int)GALLMAIN_STEP.GALLMAIN_SELECT_WAIT;
				}
				break;
			case 9://3
				if(backup.iStage2 >=2){
					SelectNum = 7;
					system.FadeOUT(0);
					GalleryMainStep = (int)GALLMAIN_STEP.GALLMAIN_SELECT_WAIT;
				}
				break;
			case 10://4
				if(backup.iStage2 >=3){
					SelectNum = 8;
					system.FadeOUT(0);
					GalleryMainStep = (int)GALLMAIN_STEP.GALLMAIN_SELECT_WAIT;
				}
				break;
			case 11://5
				if(backup.iStage2 >=4){
					SelectNum = 9;
					system.FadeOUT(0);
					GalleryMainStep = (int)GALLMAIN_STEP.GALLMAIN_SELECT_WAIT;
				}
				break;
			case 21://全解放
				iKaihoClickCnt++;
				// The counter isn't cleared after unlocking, so every tap past the tenth repeats
				// the save and the grid rebuild.
				if(iKaihoClickCnt >= 10){
					GameSound.PlaySE((int)GameSE_CODE.SE_DATA_KAIHO,1);
					// Setting all four values to 4 makes every tile pass the >= i%5 test; the grid
					// is destroyed and rebuilt to show the new tint.
					backup.iStage1 = backup.iStage2 = backup.iStage3 = backup.iStage4 = 4;
					backup.GameDataSave();
					DispGallerySc.DeleteMiniGallery();
					DispGallerySc.DispGalleryMini();
				}
				break;
			case 22://データ消去
				iClrClickCnt++;
				if(iClrClickCnt >= 10){
					iClrClickCnt = 0;
					DispGallerySc.DispClrMessage();
					GalleryMainStep = (int)GALLMAIN_STEP.GALLMAIN_DATA_CLR;
				}
				break;
			}
			break;
		case	GALLMAIN_STEP.GALLMAIN_SELECT_WAIT:
			// BGMフェードアウト
			GameSound.FadeOutJob();
			// フェードアウト待ち
			if(system.FadeOUT(1) != 0){
				GameSound.StopBGM();
				// フェードイン開始
				system.FadeIN(0);
				// Tile index 9 (SelectNum % 5 == 4) is the video; indices 5 to 8 show the picture
				// prefab with the same number.
				if(SelectNum % 5 != 4){
					DispGallerySc.DispSelectPic(SelectNum);
				}else{
					DispGallerySc.DispVideo(SelectNum/5);
					VideoSpeed = 1.0f;
					DispGallerySc.SetVideoSpeed(VideoSpeed);
					VideoTime = 0;
				}
				GalleryMainStep = (int)GALLMAIN_STEP.GALLMAIN_SUB_SELECT_WAIT;
			}
			break;
		case	GALLMAIN_STEP.GALLMAIN_SUB_SELECT_WAIT:
			// フェードイン終了待ち
			if(system.FadeIN(1) != 0){
				system.DeleteFadeInOut();
				GalleryMainStep = (int)GALLMAIN_STEP.GALLMAIN_SUB_SELECT;
			}
			break;
		case	GALLMAIN_STEP.GALLMAIN_SUB_SELECT:// サブ選択
			// While the video is up, its speed is reset to 1.0 every frame until the tap that
			// leaves.
			if( TouchFunc.CheckTouchCondition("Fire1") == 2 ){
				GameSound.PlaySE((int)GameSE_CODE.SE_SELECT,1);
				system.FadeOUT(0);
				GalleryMainStep = (int)GALLMAIN_STEP.GALLMAIN_SUB_SELECT_END;
			}else if(SelectNum % 5 == 4){
				VideoSpeed = 1.0f;
				DispGallerySc.SetVideoSpeed(VideoSpeed);
			}
			break;
		case	GALLMAIN_STEP.GALLMAIN_SUB_SELECT_END:// サブ選択画面終了待ち
			// BGMフェードアウト
			GameSound.FadeOutJob();
			// フェードアウト待ち
			if(system.FadeOUT(1) != 0){
				GameSound.StopBGM();
				// フェードイン開始
				system.FadeIN(0);

				// Video speed is restored before the object is destroyed; both deletes do nothing
				// when their object is absent.
				if(SelectNum % 5 == 4){
					DispGallerySc.SetVideoSpeed(1.0f);
				}
				DispGallerySc.DeleteSelectPic();
				DispGallerySc.VideoDelete();
				GalleryMainStep = (int)GALLMAIN_STEP.GALLMAIN_SELECT_RETUEN;
			}
			break;
		// 選択画面へ戻る
		case	GALLMAIN_STEP.GALLMAIN_SELECT_RETUEN:
			// フェードイン終了待ち
			if(system.FadeIN(1) != 0){
				system.DeleteFadeInOut();
				GameSound.PlayBGM((int)GameBGM_CODE.BGM_GALLERY);
				GalleryMainStep = (int)GALLMAIN_STEP.GALLMAIN_SELECT;
			}
			break;
		case	GALLMAIN_STEP.GALLMAIN_END:
			// フェードアウト待ち
			if(system.FadeOUT(1) != 0){
			// ギャラリーからタイトルへ変更
				SceneManager.LoadScene("title");
			}
			break;
		case GALLMAIN_STEP.GALLMAIN_DATA_CLR:// DATACLR確認
			// ClrBtnRect entry 0 is yes and entry 1 is no; this step treats code 1 as confirm and
			// code 2 as cancel, and keeps waiting on any other code.
			outdata = TouchFunc.CheckTouch(GalleryTouchData.ClrBtnRect);
			if(outdata == 1){// 確認
				GameSound.PlaySE((int)GameSE_CODE.SE_DATACLR,1);
				// After zeroing and the rebuild, only tile index 5 stays lit (i%5 == 0 in the
				// second row), and only code 7 can still open.
				backup.iStage1 =backup.iStage2 =backup.iStage3 =backup.iStage4 = 0;
				backup.GameDataSave();
				DispGallerySc.DeleteMiniGallery();
				DispGallerySc.DispGalleryMini();
				DispGallerySc.DeleteClrMessage();
				// Both choices start a new fade-in and go back through FADEIN. This deletes the
				// fade and restarts BGM_GALLERY before selection resumes.
				system.FadeIN(0);
				GalleryMainStep = (int)GALLMAIN_STEP.GALLMAIN_FADEIN;
			}else if(outdata == 2){// キャンセル
				DispGallerySc.DeleteClrMessage();
				system.FadeIN(0);
				GalleryMainStep = (int)GALLMAIN_STEP.GALLMAIN_FADEIN;
			}
			break;
		default:
			break;
		}
	}
}
