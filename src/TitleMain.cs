/*
 * Runs the title scene as a per-frame state machine. It fades in over the title image, starts the
 * title music and waits for a tap on one of two buttons. After a short pause it fades out and
 * loads the game or gallery scene. Each step stores the next state in GameTitleStep, and the fade
 * steps rely on system keeping its progress between calls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

internal enum GTITLE_STEP
{
	GTITLE_AWAKE,			//Awake
	GTITLE_INIT,//初期化
	GTITLE_FADEIN_WAIT,
	GTITLE_BUTTON_WAIT,//通常時
	GTITLE_GO_GAME,
	GTITLE_GO_GAME1,
	GTITLE_GO_SLOT,
	GTITLE_GO_SLOT1,
	GTITLE_MAX
}
[Serializable]
public class TitleMain : MonoBehaviour 
{

public	int	GameTitleStep;
public	int	iInitFlag;
public	float	fWaitTime;

	//FPSを表示
	public virtual void	OnGUI()
	{
		if( fps_check._Debug != 0 )
		{
			GUILayout.Label(fps_check.fps_info);
		}
	}

	////////////////////////////////////////////////////////
	//初期化
	////////////////////////////////////////////////////////
	public virtual void Start()
	{
		GameTitleStep = (int)GTITLE_STEP.GTITLE_AWAKE;

		//タッチ入力開始
		TouchFunc.Init();
	}

	////////////////////////////////////////////////////////
	//メイン制御開始
	////////////////////////////////////////////////////////
	public virtual void Update()
	{
	int	wResult;
	
		//FPS基計測用 
		fps_check.CheckFPS();
		
	switch( (GTITLE_STEP)GameTitleStep )
	{
		case GTITLE_STEP.GTITLE_AWAKE:			//Awake

			GameTitleStep = (int)GTITLE_STEP.GTITLE_INIT;
			break;

			//------------------------------------------------
		case GTITLE_STEP.GTITLE_INIT:
			// FadeIN(0) resets the fade and creates the opaque overlay in this frame. The wait
			// step then calls FadeIN(1) until it reports 1.
			system.FadeIN( 0 );
			DispTitle.DisplayTitle();
			GameTitleStep = (int)GTITLE_STEP.GTITLE_FADEIN_WAIT;
			break;

			//------------------------------------------------
		case GTITLE_STEP.GTITLE_FADEIN_WAIT:
			wResult = system.FadeIN( 1 );
			if( wResult == 0 )
			{
				break;
			}
			// The overlay is removed once it is transparent, and the music starts only after the
			// fade-in ends.
			system.DeleteFadeInOut();
			GameSound.PlayBGM( (int)GameBGM_CODE.BGM_TITLE );
			GameTitleStep = (int)GTITLE_STEP.GTITLE_BUTTON_WAIT;
			break;

		case GTITLE_STEP.GTITLE_BUTTON_WAIT:
			// CheckTouch returns 1 or 2 by the button's position in TitleBtnRect, and only on a
			// release over the 2D layer.
			wResult = TouchFunc.CheckTouch( TitleTouchData.TitleBtnRect );
			switch( wResult )
			{
			case 1:
				GameSound.PlaySE((int)GameSE_CODE.SE_SELECT,1);
				fWaitTime = 0;
				GameTitleStep = (int)GTITLE_STEP.GTITLE_GO_GAME;
				break;
			case 2:
				GameSound.PlaySE((int)GameSE_CODE.SE_SELECT,1);
				fWaitTime = 0;
				GameTitleStep = (int)GTITLE_STEP.GTITLE_GO_SLOT;
				break;
			}
			break;
		case GTITLE_STEP.GTITLE_GO_GAME:
			fWaitTime = fWaitTime + Time.deltaTime;
			// The fade-out begins half a second after the tap, and FadeOUT(0) already draws its
			// first frame.
			if( fWaitTime >= 0.5f )
			{
				system.FadeOUT(0);
				GameTitleStep = (int)GTITLE_STEP.GTITLE_GO_GAME1;
			}
			break;
			
		case GTITLE_STEP.GTITLE_GO_GAME1:
			wResult = system.FadeOUT( 1 );
			if( wResult != 0 )
			{
				// The title image and music are removed before the scene loads, while the opaque
				// overlay stays up.
				DispTitle.DeleteObj();
				GameSound.StopBGM();
				SceneManager.LoadScene("game");
			}
			break;
			
		case GTITLE_STEP.GTITLE_GO_SLOT:
			fWaitTime = fWaitTime + Time.deltaTime;
			if( fWaitTime >= 0.5f )
			{
				system.FadeOUT(0);
				GameTitleStep = (int)GTITLE_STEP.GTITLE_GO_SLOT1;
			}
			break;
		case GTITLE_STEP.GTITLE_GO_SLOT1:
			wResult = system.FadeOUT( 1 );
			if( wResult != 0 )
			{
				DispTitle.DeleteObj();
				GameSound.StopBGM();
				SceneManager.LoadScene("gallery");
			}
			break;
	}

	
	}
}

[Serializable]
public class TitleTouchData : MonoBehaviour 
{
	/// <summary>
	/// The zero-width last entry ends CheckTouch's scan.
	/// </summary>
	static public Rect[] TitleBtnRect = new Rect[]
							{	new Rect( 359f,505f,240f,50f),		//ゲームスタート
								new Rect( 359f,572f,240f,50f),		//ギャラリー
								new Rect(0.0f,0.0f, 0.0f, 0.0f),		//最後
			};
}
