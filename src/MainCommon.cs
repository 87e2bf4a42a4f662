/*
 * Holds the boot object and the shared runtime helpers used by the scenes. main_program caps the
 * frame rate, sets the window, sorts the screen into a DeviceType by aspect ratio and then loads
 * the title scene. fps_check counts frames per second for an optional label, number draws integers
 * digit by digit from the NumRect table, and system creates and fades a full-screen overlay.
 * TouchFunc converts pointer input through a camera and tests it against rectangle tables. Most
 * helpers keep state in statics, so their Start or Init must run before use.
 */
using UnityEngine;
using System;

internal enum STEP
{
	MAIN_INIT,
	MAIN_END,
	GAME_STEP_MAX
};

internal enum GMAIN_STEP
{
	GMAIN_AWAKE,
	GMAIN_STAGE_SEL,
	GMAIN_INIT,
	GMAIN_PLAY,
	GMAIN_ASSERT,
	GMAIN_MAX
};

[Serializable]
public class main_program : MonoBehaviour 
{
public	int	GameStep;
public	int	InitFlag;
public	int	SubStep;
public	int	DeviceType;	//0=androidPhone,1=iPad,2=iPhone5
public	string	fps_info = "";

	public virtual void	OnGUI()
	{
		if( fps_check._Debug != 0 )
		{
			GUILayout.Label(fps_check.fps_info);
		}
	}
	public virtual void	Awake()
	{
	int w,h;
	float	soeji;
	int	iSoeji;

		//FPSを計算、表示用開始
		fps_check.Init();
		
		Application.targetFrameRate = 60;
		GameStep = (int)STEP.MAIN_INIT;
		Screen.SetResolution(960,640,false);
		
		w = Screen.width;
		h = Screen.height;
		if( w > h )
		{
			int	tmp = w;
			w = h;
			h = tmp;
		}
		
		// Takes the long side over the short side, times 10, truncated. A 960 by 640 screen gives
		// 1.5 * 10 = 15 and DeviceType 0, 13 gives 2, and any other value gives 1.
		soeji = (float)h / w;
		soeji = soeji * 10;
		iSoeji = (int)soeji;
		if( iSoeji == 13 )
		{
			DeviceType = 2;
		}
		else if( iSoeji == 15 )
		{
			DeviceType = 0;
		}
		else
		{
			DeviceType = 1;
		}
	}
	public virtual void	Start()
	{
		//タッチ入力取得開始
		TouchFunc.Init();
	}
	public virtual void	Update()
	{
		//FPS計測用 
		fps_check.CheckFPS();
		// MAIN_INIT advances on the first Update. MAIN_END stays set, so LoadLevel is repeated on
		// every Update that runs before the scene changes.
		switch( (STEP)GameStep )
		{
		case STEP.MAIN_INIT:
			GameStep = (int)STEP.MAIN_END;
			break;
		case STEP.MAIN_END:
			Application.LoadLevel("title");
			break;
		}
	}
	public virtual void DeleteObj()
	{
	}
}

/// <summary>
/// Does nothing while _Debug is 0, which Init sets. The OnGUI methods show fps_info only when
/// _Debug is nonzero.
/// </summary>
[Serializable]
public class fps_check : MonoBehaviour 
{
		public	static	int _Debug;
		public	static	int fps_cnt;
		public	static	float fps_time;
		public	static	string fps_info = "";
		
		public	static	void Init () {
			_Debug = 0;
		}
		public	static	void CheckFPS()
		{
			if( _Debug != 0 )
			{
				fps_cnt ++;
				fps_time += Time.deltaTime;
				// After a second has gathered, fps_info records the elapsed time and the frame
				// count, for example "1.01 : 60 count". Both then restart from zero, so any time
				// past 1 s is dropped.
				if( fps_time >= 1f )
				{
					fps_info = fps_time.ToString() + " : " + fps_cnt.ToString() + " count";
					fps_time = 0;
					fps_cnt = 0;
				}
			}
		}
}
[Serializable]
public class number : MonoBehaviour 
{
	////////////////////////////////////////////////////////
	//数値を表示する
	////////////////////////////////////////////////////////
	public static void	DispNumber( Vector3 posi, int num, int keta, GameObject[] obj , int rectnum )
	{
	// Draws num left to right, most significant digit first, in keta slots of obj, with leading
	// zeros blanked. rectnum is the NumRect row for digit 0: digit d uses row rectnum + d, and
	// every digit takes its size from the digit-0 row. For example, num 42 with keta 4 fills wArry
	// with 2, 4, 0, 0. Slots 0 and 1 see zeros, so they are destroyed and nulled, but posi.x still
	// advances. Slots 2 and 3 draw 4 and 2. Digits above keta are dropped, so 12345 with keta 3
	// draws 345.
	int	i;
	int	j;
	int[] wArry = new int[keta];
	Vector2	size;
	
		i = 0;
		while( i < keta )
		{
			wArry[i] = num % 10;//下一桁を取得
			num = num / 10;	   //一桁下にして
			i++;
		}
		size = RectCommon.GetCharSize( NumRect.NumberDataRect[rectnum] );
		j = 0;
		i = 0;
		while( i < keta )
		{
			if( j == 0 )
			{
				// The last slot is never skipped, so a value of 0 still shows a single 0.
				if(( wArry[keta-(i+1)] == 0 ) && ( i != keta-1 ))
				{
					if( obj[i] != null )
					{
						Destroy(obj[i] );
						obj[i] = null;
					}
					posi.x += size.x;
					i++;
					continue;
				}
				else
				{
					j = 1;
				}
			}
			CharCommon.SetTexture( obj[i] ,NumRect.NumberDataRect[rectnum + wArry[keta-(i+1)]],NumRect.NumberDataRect[0]);
			CharCommon.SetPosition( obj[i],posi,NumRect.NumberDataRect[rectnum]);
			posi.x += size.x;
			i++;
		}
	}
	////////////////////////////////////////////////////////
	//数値を０詰めで表示する
	////////////////////////////////////////////////////////
	public static void	DispNumberZero( Vector3 posi, int num, int keta, GameObject[] obj , int rectnum )
	{
	// Uses the same digit split and placement as DispNumber but without blanking, so 42 with keta
	// 4 draws 0042, and every slot in obj must hold an object.
	int	i;
	Vector2	size;
	int[] wArry = new int[keta];
	
		i = 0;
		while( i < keta )
		{
			wArry[i] = num % 10;//下一桁を取得
			num = num / 10;	   //一桁下にして
			i++;
		}
		size = RectCommon.GetCharSize( NumRect.NumberDataRect[rectnum] );
		i = 0;
		while( i < keta )
		{
			CharCommon.SetTexture( obj[i] ,NumRect.NumberDataRect[rectnum + wArry[keta-(i+1)]],NumRect.NumberDataRect[0]);
			CharCommon.SetPosition( obj[i],posi,NumRect.NumberDataRect[rectnum]);
			posi.x += size.x;
			i++;
		}
	}
	
}

[Serializable]
public class NumRect : MonoBehaviour 
{
	/// <summary>
	/// Row 0 is passed as the second rect of every SetTexture call in number. Rows 1, 11 and 21
	/// each begin a run of ten rows in digit order, so they are the usable rectnum values. The
	/// final row closes the table.
	/// </summary>
	static public float[][]NumberDataRect = new float[][]{
									new float[]{0,0,1024,1024},			//全体
									new float[]{968,0,32,32},		//小数点０
									new float[]{968,34,32,32},		//小数点１
									new float[]{968,68,32,32},		//小数点２
									new float[]{968,102,32,32},		//小数点３
									new float[]{968,136,32,32},		//小数点４
									new float[]{968,170,32,32},		//小数点５
									new float[]{968,204,32,32},		//小数点６
									new float[]{968,238,32,32},		//小数点７
									new float[]{968,272,32,32},		//小数点８
									new float[]{968,306,32,32},		//小数点９
									new float[]{642,362,36,60},		//小数字０
									new float[]{680,362,36,60},		//小数字１
									new float[]{718,362,36,60},		//小数字２
									new float[]{756,362,36,60},		//小数字３
									new float[]{794,362,36,60},		//小数字４
									new float[]{832,362,36,60},		//小数字５
									new float[]{870,362,36,60},		//中数字６
									new float[]{908,362,36,60},		//中数字７
									new float[]{946,362,36,60},		//中数字８
									new float[]{984,362,36,60},		//中数字９
									new float[]{529,65,30,40},		//大数字０
									new float[]{559,65,30,40},		//大数字１
									new float[]{589,65,30,40},		//大数字２
									new float[]{619,65,30,40},		//大数字３
									new float[]{649,65,30,40},		//大数字４
									new float[]{679,65,30,40},		//大数字５
									new float[]{709,65,30,40},		//大数字６
									new float[]{739,65,30,40},		//大数字７
									new float[]{769,65,30,40},		//大数字８
									new float[]{799,65,30,40},		//大数字９
									new float[]{ 0f,0f,10f,10f} 	//最後
	};
}
/// <summary>
/// Owns the full-screen fade overlay and the mask overlay, both instantiated from FadePrefab, so
/// Start must run before any static call here.
/// </summary>
[Serializable]
public class system : MonoBehaviour 
{
public	GameObject	FadePrefab;
static	public GameObject	sFadePrefab;
static	public GameObject	FadeInOutObj;
static	public int	iFadeStep;
static	public float	fAlpha;
static	public float	fTimer;
static	public float[] fFadeRect = new float[]{0,0,1300f,840f};
static	public GameObject	MaskObj;


	public virtual void	Start()
	{
	sFadePrefab = FadePrefab;
	FadeInOutObj	= null;
	}
	public virtual void	Update()
	{
	}
	////////////////////////////////////////////////////////
	//フェードインアウトechk
	////////////////////////////////////////////////////////
	public static void   FadeTexCheck()
	{
	Vector3	posi = new Vector3();
	
	
//First,set FadeIn & FadeOut questionary
		if( FadeInOutObj == null )
		{
			FadeInOutObj = GameObject.Instantiate(sFadePrefab);
//位置と大きさを外部（１）から指示されたScreen.Rect、左上（ゼロ）位置
			posi.x = -140f; 
			posi.y = -100f;
			posi.z = 0.1f;
			CharCommon.SetTexture( FadeInOutObj,fFadeRect, fFadeRect );
			CharCommon.SetPosition( FadeInOutObj, posi, fFadeRect);
		}
	}
	
	////////////////////////////////////////////////////////
	//FadeIN,FadeOutを廃棄する
	////////////////////////////////////////////////////////
	public static void   DeleteFadeInOut()
	{
		if( FadeInOutObj != null )
		{
			Destroy( FadeInOutObj );
			FadeInOutObj = null;
		}
	}
	////////////////////////////////////////////////////////
	//Fadeの透明度を起用揉む
	////////////////////////////////////////////////////////
	public static void   FadeAlphaData()
	{
		// Needs FadeInOutObj, which step 0 of FadeIN and FadeOUT creates before calling here. An
		// alpha of 1 gives opaque black and 0 gives transparent.
		FadeInOutObj.GetComponent<Renderer>().material.color = new Color( 0,0,0,fAlpha );
	}		
	////////////////////////////////////////////////////////
	//寄せる。					戻り値=1がで終了
	////////////////////////////////////////////////////////
	public static int   FadeIN( int init_flag)
	{
		// A call with init_flag 0 restarts from opaque and runs step 0 in the same call. Callers
		// pass 0 once, then 1 each frame until the method returns 1. iFadeStep and fAlpha are
		// shared with FadeOUT, so only one fade can run at a time.
		if( init_flag == 0 )
		{
			iFadeStep = 0;
			fAlpha = 1.0f;
		}
		switch( iFadeStep )
		{
		case 0:
			FadeTexCheck();
			FadeAlphaData();
			iFadeStep++;
			break;
		case 1:
			// Drops 0.032 per 60 fps frame, scaled by deltaTime, so from 1 the fade takes 32
			// frames, about 0.53 s. Clamping to exactly 0 lets the equality test end the fade.
			fAlpha = fAlpha - Time.deltaTime*60* 0.032f;
			if( fAlpha < 0 )
			{
				fAlpha = 0.0f;
			}
			FadeAlphaData();
			if( fAlpha == 0 )
			{
				return 1;
			}
			break;
		}
		return 0;
	}
	////////////////////////////////////////////////////////
	//引く。					戻り値=1がで終了
	////////////////////////////////////////////////////////
	public static int  FadeOUT( int init_flag)
	{
		// Mirrors FadeIN, going from transparent to opaque. The overlay stays in place at the end
		// until DeleteFadeInOut or a scene change removes it.
		if( init_flag == 0 )
		{
			iFadeStep = 0;
			fAlpha = 0.0f;
		}
		switch( iFadeStep )
		{
		case 0:
			FadeTexCheck();
			FadeAlphaData();
			iFadeStep++;
			break;
		case 1:
			fAlpha = fAlpha + Time.deltaTime*60* 0.032f;
			if( fAlpha > 1 )
			{
				fAlpha = 1.0f;
			}
			FadeAlphaData();
			if( fAlpha == 1 )
			{
				return 1;
			}
			break;
		}
		return 0;
	}
	////////////////////////////////////////////////////////
	//マスク画面を出す
	////////////////////////////////////////////////////////
	public static  void	DispMaskScreen( float zposi )
	{
	// Uses the same prefab and rect as the fade overlay, at the depth the caller passes. Its
	// colour is not set here, since FadeAlphaData acts only on FadeInOutObj.
	Vector3	posi = new Vector3();


		MaskObj = GameObject.Instantiate(sFadePrefab);

//位置と大きさを外部（１）から指示されたScreen.Rect、左上（ゼロ）位置
		posi.x = -140f; 
		posi.y = -100f;
		posi.z = zposi;
		CharCommon.SetTexture( MaskObj,fFadeRect, fFadeRect );
		CharCommon.SetPosition( MaskObj, posi, fFadeRect);
	}
	////////////////////////////////////////////////////////
	//マスクを廃棄する
	////////////////////////////////////////////////////////
	public static void   DeleteMaskScreen()
	{
		if( MaskObj != null )
		{
			Destroy( MaskObj );
			MaskObj = null;
		}
	}
}
/// <summary>
/// Start copies the inspector camera into _2d_camera, and Init caches the screen size. Both must
/// have run before the Check methods, which convert the pointer through that camera and flip y
/// against TScSize.y.
/// </summary>
[Serializable]
public class TouchFunc : MonoBehaviour 
{
	public	static	Camera	_2d_camera;
	public	Camera	camerawork;

	public	static	Vector3	TScSize;
	public	static	char	ucTouchCondi;
	public 	static Vector3	TScNowPosi;

	public	virtual void	Start()
	{
	_2d_camera = camerawork;
	ucTouchCondi = (char)0;
	}
	public	virtual void	Update()
	{
	}
	public  static  void	Init()
	{
	TScSize = CharCommon.GetScreenSize();
	}

	////////////////////////////////////////////////////////
	//（矩形に対する）タッチ領域判定 
	//( TouchRect , タッチ領域配列 )
	//戻り値は配列の番号ー＞１の場合TouchRect[0]
	//戻り値は０＝どの領域にも当たっていない
	////////////////////////////////////////////////////////
	public  	static  int		CheckTouch(UnityEngine.Rect[] TouchRect )
	{
    // Reacts only on the frame Fire1 is released, and only if a ray from the pointer hits a
    // collider on the "2D" layer. It then scans TouchRect in order and returns the 1-based index
    // of the first rect that contains the point, edges included, so overlapping rects favour the
    // earlier one. For example, with TitleTouchData.TitleBtnRect, a point at 400, 520 lies within
    // 359 to 599 and 505 to 555, so the result is 1.
    int		i;
	int				x,y,w,h;
	Vector3			mousePosition;
	Vector3			worldPos;
	
	if( Input.GetButtonUp("Fire1") )				//押された＝離された？
    {
        //クリックされたところからのレイを飛ばす
        Ray ray = _2d_camera.ScreenPointToRay( Input.mousePosition );
        int	mask = 1 << LayerMask.NameToLayer("2D");
        
        //レイが当たったら
        if (Physics.Raycast( ray , Mathf.Infinity , mask) != true) 
        {
        	return 0;
        }
			mousePosition = Input.mousePosition;
			mousePosition.z = 0f;
			worldPos = _2d_camera.ScreenToWorldPoint(mousePosition);
			worldPos.y = TScSize.y - worldPos.y;	//スクリーン座標の左上が０だから、スクリーンの左下が０にする
			i = 0;
			while( true )
			{
				Rect	wRect = TouchRect[i];
				// Every table passed in must end with a zero-width rect, which stops this scan.
				if( wRect.width == 0 )
				{
					break;
				}
				x = (int)wRect.x;
				y = (int)wRect.y;
				w = (int)(wRect.width + x);
				h = (int)(wRect.height + y);
				if(( x <= worldPos.x ) && ( worldPos.x <= w ) && ( y <= worldPos.y ) && ( worldPos.y <= h ))
				{
					return( i+1 );
				}
				i++;
			}
		}
	return( 0 );
	}
	////////////////////////////////////////////////////////
	//タッチ情報を取得する
	////////////////////////////////////////////////////////
	public  	static  int		CheckTouchCondition( string buttonName )
	{
	// Returns 1 on the press frame, 2 on the release frame, 3 while the button is held and 0
	// otherwise, and stores the converted point for CheckTouchPosi. Press is tested first, so the
	// press frame reports 1 even though GetButton is also true then.
	Vector3			mousePosition;

		if( Input.GetButtonDown( buttonName ))				//押された＝離された？
		{
			mousePosition = Input.mousePosition;
			mousePosition.z = 0f;
			TScNowPosi = _2d_camera.ScreenToWorldPoint(mousePosition);
			TScNowPosi.y = TScSize.y - TScNowPosi.y;	//スクリーン座標の左上が０だから、スクリーンの左下が０にする
			return( 1 );
		}
		if( Input.GetButtonUp( buttonName ))				//押された＝離された？
		{
			mousePosition = Input.mousePosition;
			mousePosition.z = 0f;
			TScNowPosi = _2d_camera.ScreenToWorldPoint(mousePosition);
			TScNowPosi.y = TScSize.y - TScNowPosi.y;	//スクリーン座標の左上が０だから、スクリーンの左下が０にする
			return( 2 );
		}
		if( Input.GetButton( buttonName ))				//押された＝離された？
		{
			mousePosition = Input.mousePosition;
			mousePosition.z = 0f;
			TScNowPosi = _2d_camera.ScreenToWorldPoint(mousePosition);
			TScNowPosi.y = TScSize.y - TScNowPosi.y;	//スクリーン座標の左上が０だから、スクリーンの左下が０にする
			return( 3 );
		}
	return( 0 );
	}
	////////////////////////////////////////////////////////
	//タッチ機の位置を取得する
	////////////////////////////////////////////////////////
	public  	static  Vector3		CheckTouchPosi( )
	{
		// Returns the point stored by the last CheckTouchCondition call that saw the button.
		// CheckTouch does not update it.
		return( TScNowPosi );
	}
}

public class plane : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}
}
