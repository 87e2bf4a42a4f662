/*
 * Plays music, sound effects and voices by instantiating audio prefabs chosen by enum code, and
 * fades the current music in or out. Start copies the inspector arrays into statics, so the static
 * play calls only work after it has run. Music and voice share the single NowBgmPrefab slot, and
 * starting either destroys whatever is playing there. Update runs both fade jobs each frame, and
 * each job changes the AudioSource volume on that instance while its flag is set.
 */
using UnityEngine;
using System;

public enum GameBGM_CODE
{
	BGM_MAIN,				//MAIN
	BGM_TITLE,				//タイトル
	BGM_STAGE_SEL,			//ステージ選択
	BGM_GALLERY,			//ギャラリー
	BGM_MAX
}
public enum GameSE_CODE
{
	SE_SELECT,			   //選択音
	SE_LEFT_OPEN,		   //左オープン
	SE_RIGHT_OPEN,		   //右オープン
	SE_BOMBER,		   		//爆発
	SE_CLEAR,				//クリア音
	SE_GAMEOVER,			//ゲームオーバー
	SE_DATACLR,				//データクリア長音
	SE_DATA_KAIHO,			//サウンド・ギャラリー開放
	SE_MAX
}

public enum  GameVOICE_CODE
{
	VOICE_ST1,				//ボイス1
	VOICE_ST2,				//ボイス2
	VOICE_ST3,				//ボイス3
	VOICE_ST4,				//ボイス4
	VOICE_MAX
}

[Serializable]
public class GameSound : MonoBehaviour 
{
/// <summary>
/// These arrays are indexed directly by the enum codes, so element order must follow GameBGM_CODE,
/// GameSE_CODE and GameVOICE_CODE respectively.
/// </summary>
public	GameObject[]	BGM_Prefab;
public	GameObject[]	SE_Prefab;
public	GameObject[]	Voice_Prefab;
	
static	public GameObject[]	sSEPrefab;
static	public GameObject[]	sBGMPrefab;
static	public GameObject[]	sVOICEPrefab;
/// <summary>
/// Holds the scene instance, not the prefab, of the music or voice now playing; it is null when
/// nothing is playing.
/// </summary>
static	public GameObject	NowBgmPrefab;
static	public int	iFadeInFlag;
static	public int	iFadeOutFlag;
/// <summary>
/// Current fade volume, shared by the fade-in and fade-out jobs.
/// </summary>
static	public float	fVolume;
static	public float	fTimer;

	public virtual void Start()
	{
	iFadeInFlag = 0;
	iFadeOutFlag = 0;
	NowBgmPrefab = null;

	sBGMPrefab = BGM_Prefab;
	sSEPrefab = SE_Prefab;
	sVOICEPrefab = Voice_Prefab;
	}

	public virtual void Update()
	{
	FadeInJob();
	FadeOutJob();
	}
	public static  void	Init()
	{
	}

	////////////////////////////////////////////////////////
	//SEを再生する。
	//PlaySE(SE_SELECT,1);
	////////////////////////////////////////////////////////
	public static void	PlaySE( int code, int delTime )
	{
	GameObject	SeObj;
	  
		if( code >= (int)GameSE_CODE.SE_MAX )
		{
			return;
		}
		SeObj = GameObject.Instantiate(sSEPrefab[code] );

		// A delTime of 0 means the default lifetime of 2 seconds. The instance is destroyed after
		// delTime seconds whether or not its clip has finished.
		if( delTime == 0 )
		{
			delTime = 2;
		}
		GameObject.Destroy( SeObj, delTime );
	}
	////////////////////////////////////////////////////////
	//BGMを再生する
	////////////////////////////////////////////////////////
	public static  void	PlayBGM( int code )
	{
		if( code >= (int)GameBGM_CODE.BGM_MAX )
		{
			return;
		}
		if( NowBgmPrefab )
		{
			GameObject.Destroy( NowBgmPrefab );
			NowBgmPrefab = null;
		}
		NowBgmPrefab = GameObject.Instantiate(sBGMPrefab[code] );
	}
	////////////////////////////////////////////////////////
	//BGMを停止する
	////////////////////////////////////////////////////////
	public static  void	StopBGM( )
	{
		if( NowBgmPrefab )
		{
			GameObject.Destroy( NowBgmPrefab );
			NowBgmPrefab = null;
		}
	}

	////////////////////////////////////////////////////////
	// フェードイン再生開始
	// FadeInStart();
	////////////////////////////////////////////////////////
	public static void	FadeInStart( )
	{
	// Volume starts at 0 but reaches the AudioSource only when FadeInJob runs on the next Update.
	// Clearing the other flag keeps the two jobs from both changing fVolume.
	iFadeInFlag = 1;
	iFadeOutFlag = 0;
	fVolume = 0.0f;
	}
	////////////////////////////////////////////////////////
	// フェードアウト再生開始
	// FadeOutStart();
	////////////////////////////////////////////////////////
	public static void	FadeOutStart( )
	{
	iFadeOutFlag = 1;
	iFadeInFlag = 0;
	fVolume = 1.0f;
	}

	////////////////////////////////////////////////////////
	// フェードイン中のジョブ
	// FadeInJob();
	////////////////////////////////////////////////////////
	public static  void	FadeInJob( )
	{
	//フェードイン無い場合
	if( iFadeInFlag == 0 )
	{
		return;
	}
	if( NowBgmPrefab == null )
	{
		iFadeInFlag = 0;
		return;
	}
	// Scales the step to 60 frames per second: each 60 fps frame adds 1/30, so a full fade takes
	// 30 frames, about 0.5 s, at any frame rate.
	fTimer = Time.deltaTime*60.0f;
	fVolume += fTimer / 30.0f;
	if( fVolume > 1.0f )
	{
		fVolume = 1.0f;
		iFadeInFlag = 0;
	}
	NowBgmPrefab.GetComponent<AudioSource>().volume = fVolume;
	}
	////////////////////////////////////////////////////////
	//フェードアウト中のジョブ
	// FadeOutJob();
	////////////////////////////////////////////////////////
	public static  void	FadeOutJob( )
	{
	//フェードアウト無い場合
	if( iFadeOutFlag == 0 )
	{
		return;
	}
	if( NowBgmPrefab == null )
	{
		iFadeOutFlag = 0;
		return;
	}
	fTimer = Time.deltaTime*60.0f;
	fVolume -= fTimer/30.0f;
	// Once the volume goes below zero, the music instance is destroyed rather than left silent, so
	// a finished fade-out also ends the BGM.
	if( fVolume < 0.0f )
	{
		fVolume = 0.0f;
		iFadeOutFlag = 0;
		if( NowBgmPrefab )
		{
			GameObject.Destroy( NowBgmPrefab );
			NowBgmPrefab = null;
		}
	}
	else
	{
		NowBgmPrefab.GetComponent<AudioSource>().volume = fVolume;
	}
	}
	////////////////////////////////////////////////////////
	//Voiceを再生する
	////////////////////////////////////////////////////////
	public static  void	PlayVoice( int code )
	{
		if( code >= (int)GameVOICE_CODE.VOICE_MAX )
		{
			return;
		}
		// Voice reuses the music slot, so playing a voice stops the current BGM, and StopVoice and
		// StopBGM each stop either one.
		if( NowBgmPrefab )
		{
			GameObject.Destroy( NowBgmPrefab );
			NowBgmPrefab = null;
		}
		NowBgmPrefab = GameObject.Instantiate(sVOICEPrefab[code] );
	}
	////////////////////////////////////////////////////////
	//Voiceを停止する
	////////////////////////////////////////////////////////
	public static  void	StopVoice( )
	{
		if( NowBgmPrefab )
		{
			GameObject.Destroy( NowBgmPrefab );
			NowBgmPrefab = null;
		}
	}
}
