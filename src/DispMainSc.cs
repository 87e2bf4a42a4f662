/*
 * Draws and removes the sprites of a grid puzzle game on a 960 by 640 logical screen, and steps
 * the game through stage selection and play. Each MonoBehaviour's Start copies inspector prefabs
 * into static fields, so static methods can instantiate objects and keep them in shared static
 * slots until a matching Delete method destroys and nulls them. Most sprites go through
 * CharCommon.SetTexture, which turns a pixel rectangle inside a base rectangle into a UV offset
 * and scale. They then go through SetPosition, which turns a top-left pixel position into a
 * centred, y-up local position. gameMain.Update runs a per-frame state machine that calls
 * StageSelect.StageSelectJob and the Bomber game code, and those in turn call the drawing methods
 * here.
 */
using UnityEngine;

[System.Serializable]
public  class DispMainSc : MonoBehaviour {
// メイン画面の描画部分
	public GameObject[] Front_Prefab;
	/// <summary>
	/// Each public field has a static twin, assigned in Start, because every drawing method below
	/// is static and needs a prefab without holding a component reference.
	/// </summary>
	public static GameObject[] FrontPrefab;
	public GameObject MAINSC_Prefab;
	public static GameObject MainScPrefab;
	public GameObject explosionPrefab;
	public static GameObject EffectPrefab;
	public GameObject CountexplosionPrefab;
	public static GameObject CountEffectPrefab;
	public GameObject	Parts01_Prefab;
	public static GameObject Parts01Prefab;
	public GameObject	Gray_Prefab;
	public static GameObject GrayPrefab;
	public GameObject Mask_Prefab;
	public static GameObject MaskPrefab;
	public GameObject VIDEO_Prefab;
	public static GameObject VideoPrefab;
	public UnityEngine.Video.VideoClip[] Video_Clip;
	/// <summary>
	/// Indexed by stage / 5 in DispVideo, so it needs one clip for each group of five stages that
	/// reaches the video case.
	/// </summary>
	public static UnityEngine.Video.VideoClip[] videoClip;



	// 背景オブジェクト
	public static GameObject FrontObj = null;
	// マップオブジェクト
	public static GameObject BgObj = null;
	// グレーオブジェクト
	public static GameObject GrayObj = null;
	// フレームオブジェクト
	public static GameObject FrameObj = null;
	// 終了メッセージ
	public static GameObject CommentObj = null;
	// ブロックオブジェクト
	public static GameObject[,] BlockObj;
	/// <summary>
	/// Parallel to BlockObj with the same 18 by 30 bounds. A cell gets a mask only when SetMask
	/// runs for it.
	/// </summary>
	public static GameObject[,] MaskObj;

	// Videオブジェクト
	public static GameObject VideoObj;
	/// <summary>
	/// Laid out as x, y, width and height, and passed as both rect and base, so the UV scale is
	/// 960/960 = 1 and 640/640 = 1 and the offset is (0, 1 - 1 - 0 = 0). The whole texture is
	/// shown.
	/// </summary>
	static public float[] fGrayRect = { 0f, 0f, 960f,  640 };
	// 爆弾の矩形
	static public float[] fBomberRect = { 0f, 0f, 50,  50 };

	// コンテニュー
	public static GameObject ContinueObj = null;
	// 戻るタイトルメール
	public static GameObject GoTitleObj = null;
	// いのち
	public static GameObject LifeObj = null;
	// 残りフラグ
	public static GameObject[] FlagCntObj;
	// ステージ
	public static GameObject[] StageObj;

	// Use this for initialization
//初期化
//引数：なし
//戻り値：なし
	public virtual void Start () {
		// Start must run before any Disp method, because the static prefabs and the fixed-size
		// arrays below are only set here.
		FrontPrefab = Front_Prefab;
		MainScPrefab = MAINSC_Prefab;
		EffectPrefab = explosionPrefab;
		CountEffectPrefab = CountexplosionPrefab;
		Parts01Prefab = Parts01_Prefab;
		GrayPrefab = Gray_Prefab;
		MaskPrefab = Mask_Prefab;
		VideoPrefab = VIDEO_Prefab;
		videoClip = Video_Clip;

		// DispBG fills Bomber.iGyo rows by Bomber.iRetsu columns, which must stay within these 18
		// by 30 bounds. BlockDelete always sweeps the full bounds.
		BlockObj = new GameObject[18, 30];
		MaskObj = new GameObject[18, 30];
		FlagCntObj = new GameObject[2];
		StageObj = new GameObject[3];

		// Runs after the arrays exist, because BGDelete walks FlagCntObj, StageObj and both grids.
		// Passing 1 also clears the backdrop image and any video left in the static fields.
		BGDelete (1);
	}
	
	// Update is called once per frame
//更新
//引数：なし
//戻り値：なし
	public virtual void Update () {

	}
//背景呼び出し
//引数：ステージ
//戻り値：なし
	public static void DispBG(ushort stage)
	{
		Vector3	pos = new Vector3();
		int	y;
		int	x;
		int	gyo;

		// stage % 5 picks the position within a group of five. Position 3 gets a video instead of
		// FrontPrefab[stage + 1]. For example, stage 8 gives 8 % 5 = 3 and plays clip 8 / 5 = 1,
		// while stage 7 instantiates FrontPrefab[8].
		if( (stage %5) != 3 ){
			pos.x = 0f;
			pos.y = 0f;
			pos.z = 51f;
			BgObj = Instantiate ( FrontPrefab[stage+1]);
			CharCommon.SetTexture( BgObj, mainsc_rect.Char01Rect[1], mainsc_rect.Char01Rect[0] );
			CharCommon.SetPosition( BgObj, pos, mainsc_rect.Char01Rect[1] );
		}else{
			DispVideo((ushort)(stage/5));
		}

		pos.x = 0f;
		pos.y = 0f;
		// The layers are separated by z: backdrop 51, gray 8.5, front 8, masks 8, frame 7.5,
		// counters 7.3, blocks 6, comments 5, bomber effect 4.8.
		pos.z = 8f;
		FrontObj = Instantiate ( FrontPrefab[stage]);
		CharCommon.SetTexture( FrontObj, mainsc_rect.Char01Rect[1], mainsc_rect.Char01Rect[0] );
		CharCommon.SetPosition( FrontObj, pos, mainsc_rect.Char01Rect[1] );

		pos.x = 0f;
		pos.y = 0f;
		pos.z = 8.5f;
		GrayObj = Instantiate ( GrayPrefab );
		CharCommon.SetTexture( GrayObj, fGrayRect, fGrayRect );
		CharCommon.SetPosition( GrayObj, pos, fGrayRect );

		pos.x = 0f;
		pos.y = 0f;
		pos.z = 7.5f;
		FrameObj = Instantiate ( Parts01Prefab );
		CharCommon.SetTexture( FrameObj, mainsc_rect.Parts01Rect[1], mainsc_rect.Parts01Rect[0] );
		CharCommon.SetPosition( FrameObj, pos, mainsc_rect.Parts01Rect[1] );

		DispFlagCnt( Bomber.usBomberCnt );	// 色を残す
		DispStageCnt(stage);	// ステージの描画

		// 大きさ設定
		if( Bomber.iMasuSize == 48 ){
			y = 0;
		}else{
			y = 12;
		}

		// The grid starts 64 pixels below the top edge and advances by the cell size. With
		// 48-pixel cells, row 2, column 3 lands at x 144, y 64 + 96 = 160, the same position
		// SetMask computes for that cell.
		pos.y = 64f;
		pos.z = 6f;
		for( gyo = 0 ; gyo < Bomber.iGyo ; gyo ++ ){
			pos.x = 0f;
			for( x = 0 ; x < Bomber.iRetsu ; x ++ ){
				BlockObj[gyo,x] = Instantiate ( Parts01Prefab );
				CharCommon.SetTexture( BlockObj[gyo,x], mainsc_rect.Parts01Rect[2+y], mainsc_rect.Parts01Rect[0] );
				CharCommon.SetPosition( BlockObj[gyo,x], pos, mainsc_rect.Parts01Rect[2+y] );
				pos.x += Bomber.iMasuSize;
			}
			pos.y += Bomber.iMasuSize;
		}
	}

//ステージ表示
//引数：ステージ
//戻り値：なし
	public static void DispStageCnt(ushort st)
	{
		// Pos
		Vector3 pos = new Vector3();
		ushort	ust;

		pos.x = 180;
		pos.y = 12;
		pos.z = 7.3f;

		// The first piece is the group number, counted from 1, drawn from rect 45 + n. For st = 7
		// this gives 7 / 5 + 1 = 2 and rect 47. Rect 55 follows, then 7 % 5 + 1 = 3 and rect 48.
		ust = (ushort)((st/5)+1);

		// Each piece is created once and only retextured on later calls, until BGDelete destroys
		// it.
		if( null == StageObj[0] ){
			StageObj[0] = Instantiate ( Parts01Prefab );
		}
		CharCommon.SetTexture( StageObj[0], mainsc_rect.Parts01Rect[ust+45], mainsc_rect.Parts01Rect[0] );
		CharCommon.SetPosition( StageObj[0], pos, mainsc_rect.Parts01Rect[ust+45] );

		// Every step to the right uses the width of rect 45, whatever rect the previous piece
		// showed.
		pos.x += mainsc_rect.Parts01Rect[45][2];
		if( null == StageObj[1] ){
			StageObj[1] = Instantiate ( Parts01Prefab );
		}
		CharCommon.SetTexture( StageObj[1], mainsc_rect.Parts01Rect[55], mainsc_rect.Parts01Rect[0] );
		CharCommon.SetPosition( StageObj[1], pos, mainsc_rect.Parts01Rect[55] );

		ust = (ushort)((st%5)+1);
		pos.x += mainsc_rect.Parts01Rect[45][2];
		if( null == StageObj[2] ){
			StageObj[2] = Instantiate ( Parts01Prefab );
		}
		CharCommon.SetTexture( StageObj[2], mainsc_rect.Parts01Rect[ust+45], mainsc_rect.Parts01Rect[0] );
		CharCommon.SetPosition( StageObj[2], pos, mainsc_rect.Parts01Rect[ust+45] );
	}

//残機表示
//引数：残っている残機
//戻り値：なし
	public static void DispLife(ushort life)
	{
		// Pos
		Vector3 pos = new Vector3();

		pos.x = 660;
		pos.y = 12;
		pos.z = 7.3f;

		// The life value maps straight to rect life + 45, so one glyph per value, drawn at x 660.
		if( null == LifeObj ){
			LifeObj = Instantiate ( Parts01Prefab );
		}
		CharCommon.SetTexture( LifeObj, mainsc_rect.Parts01Rect[life+45], mainsc_rect.Parts01Rect[0] );
		CharCommon.SetPosition( LifeObj, pos, mainsc_rect.Parts01Rect[life+45] );

	}

//残りバルーン表示
//引数：バルーン数
//戻り値：なし
	public static void DispFlagCnt(ushort cnt)
	{
		int i;
		// Pos
		Vector3 pos = new Vector3();

		pos.x = 860;
		pos.y = 12;
		pos.z = 7.3f;

		// Both digit objects are created before number.DispNumber receives the array, so it gets
		// two live entries.
		for(i=0;i<2;i++){
			if( null == FlagCntObj[i]){
				FlagCntObj[i] = Instantiate ( Parts01Prefab );
			}
		}

		number.DispNumber( pos, cnt, 2, FlagCntObj, 21 );
	}

//ビデオ呼び出し
//引数：ステージ
//リターン値：なし
	public static void DispVideo(ushort stage)
	{
		Vector3 pos = new Vector3();

		pos.x = 0f;
		pos.y = 0f;
		pos.z = 51f;

		// Prefab生成
		VideoObj = Instantiate(VideoPrefab);
		CharCommon.SetTexture( VideoObj, mainsc_rect.VideoRect[1], mainsc_rect.VideoRect[0] );
		CharCommon.SetPosition( VideoObj, pos, mainsc_rect.VideoRect[1] );
		// VideoPrefab has to carry a VideoPlayer component, or the clip assignment below has no
		// player to act on.
		UnityEngine.Video.VideoPlayer gt_videoPlayer = VideoObj.GetComponent<UnityEngine.Video.VideoPlayer>();
		gt_videoPlayer.clip = videoClip[stage];
		gt_videoPlayer.playbackSpeed = 1;
		gt_videoPlayer.Play();
	}

//ビデオ削除
//引数：なし
//戻り値：なし
	public static void VideoDelete()
	{
		// The field is nulled after Destroy, so a second call does nothing.
		if( VideoObj != null) {
			Destroy( VideoObj );
			VideoObj = null;
		}
	}

//Bg削除
//引数：hani 0 動画以外 1 動画
//戻り値：なし
	public static void BGDelete(int hani)
	{
		// With hani 0 the backdrop image and video stay; everything else, down to the block grid,
		// is always removed.
		if( 0 != hani ){
			// 動画
			if( null != BgObj ) {
				Destroy ( BgObj );
				BgObj = null;
			}
			VideoDelete();
		}

		if( null != FrameObj ) {
			Destroy ( FrameObj );
			FrameObj = null;
		}

		if( null != FrontObj ) {
			Destroy ( FrontObj );
			FrontObj = null;
		}

		if( null != GrayObj ) {
			Destroy ( GrayObj );
			GrayObj = null;
		}

		if( null != CommentObj ) {
			Destroy ( CommentObj );
			CommentObj = null;
		}

		if( null != ContinueObj ) {
			Destroy ( ContinueObj );
			ContinueObj = null;
		}

		if( null != GoTitleObj ) {
			Destroy ( GoTitleObj );
			GoTitleObj = null;
		}

		if( null != LifeObj ) {
			Destroy ( LifeObj );
			LifeObj = null;
		}

		for( int i = 0 ; i < 2 ; i ++ ){
			if( null != FlagCntObj[i] ) {
				Destroy ( FlagCntObj[i] );
				FlagCntObj[i] = null;
			}
		}

		for( int i = 0 ; i < 3 ; i ++ ){
			if( null != StageObj[i] ) {
				Destroy ( StageObj[i] );
				StageObj[i] = null;
			}
		}

		BlockDelete();

	}

//ブロック変更
//引数：行、列、タイプ(列) 0 ブロック更新			1 可動可
//								 1 つながり			2 可動不可
//戻り値：なし
	public static void BlockChange(int gyo, int ret, int type)
	{
		int y;

		// 大きさ設定
		if( Bomber.iMasuSize == 48 ){
			y = 0;
		}else{
			y = 12;
		}

		switch( type ){
		case 0:
			// For type 0, the cell value in Bomber.bBomberData picks the look. A value of 0
			// destroys the block and masks the cell. A value of 255 shows rect 12 + y. Any other
			// value v shows rect v + 3 + y and also masks the cell; for example, v = 1 with
			// 48-pixel cells shows rect 4.
			if( Bomber.bBomberData[gyo,ret] == 0 ){
				Destroy( BlockObj[gyo,ret] );
				BlockObj[gyo,ret] = null;
				SetMask(gyo,ret);
			}else if( Bomber.bBomberData[gyo,ret] == 255 ){
				CharCommon.SetTexture( BlockObj[gyo,ret], mainsc_rect.Parts01Rect[12+y], mainsc_rect.Parts01Rect[0] );
			}else {
				CharCommon.SetTexture(BlockObj[gyo, ret], mainsc_rect.Parts01Rect[Bomber.bBomberData[gyo, ret] + 3 + y], mainsc_rect.Parts01Rect[0]);
				SetMask(gyo, ret);
			}
			break;
		case 1:
			CharCommon.SetTexture( BlockObj[gyo,ret], mainsc_rect.Parts01Rect[13+y], mainsc_rect.Parts01Rect[0] );
			break;
		case 2:
			CharCommon.SetTexture( BlockObj[gyo,ret], mainsc_rect.Parts01Rect[2+y], mainsc_rect.Parts01Rect[0] );
			break;
		}
	}

//ブロックにかぶっているマスク
//引数：行、列
//戻り値：なし
	public static void SetMask(int gyo, int ret)
	{
		// Pos
		Vector3 pos = new Vector3();
		int			y;

		// 大きさ設定
		if( Bomber.iMasuSize == 48 ){
			y = 0;
		}else{
			y = 1;
		}

		// Same top-left formula as the DispBG grid loop, so the mask sits over its block. Its z of
		// 8 is behind the blocks at 6.
		pos.x = ret * Bomber.iMasuSize;
		pos.y = gyo * Bomber.iMasuSize+64f;
		pos.z = 8f;

		MaskObj[gyo,ret] = Instantiate ( MaskPrefab );
		CharCommon.SetTexture( MaskObj[gyo,ret], mainsc_rect.MaskRect[1+y], mainsc_rect.MaskRect[0] );
		CharCommon.SetPosition( MaskObj[gyo,ret], pos, mainsc_rect.MaskRect[1+y] );
	}
//ブロック削除
//引数：なし
//戻り値：なし
	public static void BlockDelete()
	{
		int gyo = 0;
		int	ret = 0;

		// The fixed bounds reach every slot in both grids, whatever grid size the last stage used.
		for( gyo = 0 ; gyo < 18 ; gyo ++ ){
			for( ret = 0 ; ret < 30 ; ret ++ ){
				if( null != BlockObj[gyo,ret] ) {
					Destroy ( BlockObj[gyo,ret] );
					BlockObj[gyo,ret] = null;
				}
				if( null != MaskObj[gyo,ret] ) {
					Destroy ( MaskObj[gyo,ret] );
					MaskObj[gyo,ret] = null;
				}
			}
		}
	}
//中央のコメント
//引数：矩形テーブルNo
//戻り値：なし
	public static void DispComment(int num)
	{
		// Pos
		Vector3 pos = new Vector3();

		// 480 and 320 are half of the 960 by 640 screen, so subtracting half the rect centres it.
		// A 400 by 100 rect lands at x 280, y 270.
		pos.x = 480-( mainsc_rect.Parts01Rect[num][2] /2);
		pos.y = 320-( mainsc_rect.Parts01Rect[num][3] /2);
		pos.z = 5f;

		CommentObj = Instantiate ( Parts01Prefab );
		CharCommon.SetTexture( CommentObj, mainsc_rect.Parts01Rect[num], mainsc_rect.Parts01Rect[0] );
		CharCommon.SetPosition( CommentObj, pos, mainsc_rect.Parts01Rect[num] );
	}
	public static void DispGameOver()
	{
		// Game over and stage clear differ only in the Parts01Rect entry passed to DispComment: 26
		// for game over, 27 for stage clear.
		DispComment(26);
	}
	public static void DispStageClear( )
	{
		DispComment(27);
	}
//ボンバーエフエクト
//引数：x座標、y座標
//戻り値：なし
	public static void DispBomberEffect(int x, int y)
	{
		// Pos
		Vector3 pos = new Vector3();

		// The effect gets no SetTexture call. fBomberRect only sets a 50 by 50 scale, and x, y are
		// treated as its top-left corner.
		pos.x = x;
		pos.y = y;
		pos.z = 4.8f;

		GameObject instance = Instantiate ( EffectPrefab);
		CharCommon.SetPosition( instance, pos, fBomberRect );
		// Unity's delayed Destroy removes the effect after 5 seconds, so no field keeps it.
		Destroy ( instance, 5.0f);		// パーティクルは消す
	}
//ゲームオーバー
//引数：なし
//戻り値：なし
	public static void DispGameOverButton( )
	{
		// Pos
		Vector3 pos = new Vector3();

		// The two positions match the corners of ResultTouchData.GameOverBtnRect, so the drawn
		// buttons sit over the touch areas of the same screen.
		pos.x = 100;
		pos.y = 450;
		pos.z = 5f;

		ContinueObj = Instantiate ( Parts01Prefab );
		CharCommon.SetTexture( ContinueObj, mainsc_rect.Parts01Rect[29], mainsc_rect.Parts01Rect[0] );
		CharCommon.SetPosition( ContinueObj, pos, mainsc_rect.Parts01Rect[29] );

		pos.x = 600;
		pos.y = 450;

		GoTitleObj = Instantiate ( Parts01Prefab );
		CharCommon.SetTexture( GoTitleObj, mainsc_rect.Parts01Rect[30], mainsc_rect.Parts01Rect[0] );
		CharCommon.SetPosition( GoTitleObj, pos, mainsc_rect.Parts01Rect[30] );
	}
//カウントエフエクト
//引数：なし
//戻り値：なし
	public static void DispCountEffect()
	{
		// Pos
		GameObject instance = Instantiate ( CountEffectPrefab );
		// The effect keeps the prefab's own transform, because no position is set, and is removed
		// after 1.5 seconds.
		Destroy ( instance, 1.5f);		// パーティクルは消す
		}
}



[System.Serializable]
public  class DispSelectSc : MonoBehaviour {
// セレクト画面
	public GameObject Menu_Prefab;
	/// <summary>
	/// Static twins filled in Start, as in DispMainSc.
	/// </summary>
	public static GameObject MenuPrefab;
	public GameObject[] Stage_Prefab;
	public static GameObject[] StagePrefab;
	// 背景オブジェクト
	public static GameObject MenuObj = null;
	public static GameObject	TopObj = null;
	/// <summary>
	/// Allocated with four slots in Start; DispSelect and MenuDelete both assume exactly four.
	/// </summary>
	public static GameObject[]	SelectObj = null;


// Use this for initialization
//初期化
//引数：なし
//戻り値：なし
	public virtual void Start () {
		MenuPrefab = Menu_Prefab;
		StagePrefab = Stage_Prefab;
		SelectObj = new GameObject[4];
	}

//ステージセレクトメニュー呼び出し
//引数：なし
//戻り値：なし
	public static void DispSelect()
	{
		Vector3	pos = new Vector3();
		int	i;

		pos.x = 0f;
		pos.y = 0f;
		pos.z = 10f;
		MenuObj = Instantiate ( MenuPrefab);
		CharCommon.SetTexture( MenuObj, mainsc_rect.Menu01Rect[1], mainsc_rect.Menu01Rect[0] );
		CharCommon.SetPosition( MenuObj, pos, mainsc_rect.Menu01Rect[1] );

		pos.x = 245f;
		pos.y = 20f;
		pos.z = 9f;
		TopObj = Instantiate ( MenuPrefab);
		CharCommon.SetTexture( TopObj, mainsc_rect.Menu01Rect[2], mainsc_rect.Menu01Rect[0] );
		CharCommon.SetPosition( TopObj, pos, mainsc_rect.Menu01Rect[2] );
		// SelectObj
		for( i = 0 ; i < 4 ; i ++ ){

			// Each stage picture takes the whole Char01Rect[1] region, then is shrunk below to a
			// quarter in each direction.
			SelectObj[i] = Instantiate ( StagePrefab[i]);
			CharCommon.SetTexture( SelectObj[i], mainsc_rect.Char01Rect[1], mainsc_rect.Char01Rect[0] );

		}
		pos.x = 120f;
		pos.y = 100f;
		pos.z = 9f;
		// A quarter of a 960 by 640 picture is 240 by 160, the size of each StageSelectTouchData
		// stage rectangle at these same four corners.
		CharCommon.SetPositionRate( SelectObj[0], pos, mainsc_rect.Char01Rect[1], 0.25f, 0.25f );

		pos.x = 600f;
		CharCommon.SetPositionRate( SelectObj[1], pos, mainsc_rect.Char01Rect[1], 0.25f, 0.25f );

		pos.x = 120f;
		pos.y = 300f;
		CharCommon.SetPositionRate( SelectObj[2], pos, mainsc_rect.Char01Rect[1], 0.25f, 0.25f );

		pos.x = 600f;
		CharCommon.SetPositionRate( SelectObj[3], pos, mainsc_rect.Char01Rect[1], 0.25f, 0.25f );

	}

//Bg削除
//引数：なし
//戻り値：なし
	public static void MenuDelete()
	{
		int i;
		// Destroys the menu, top banner and four stage pictures, nulling each slot so a repeat
		// call does nothing.
		if( null != MenuObj ) {
			Destroy ( MenuObj );
			MenuObj = null;
		}

		if( null != TopObj ) {
			Destroy ( TopObj );
			TopObj = null;
		}

		for( i = 0 ; i < 4 ; i ++ ){
			if( null != SelectObj[i] ) {
				Destroy ( SelectObj[i] );
				SelectObj[i] = null;
			}
		}
	}
}


//Main処理
[System.Serializable]
public class gameMain : MonoBehaviour
{
	// Use this for initialization
	public int	GameMainStep;	//! メインステップ
	/// <summary>
	/// Reset to 0 in GMAIN_INIT before play begins.
	/// </summary>
	public static int iInitFlag;

//デバッグ表示
//引数：なし
//戻り値：なし
	public virtual void OnGUI () {
		// Draws the FPS text only while fps_check._Debug is nonzero.
		if(fps_check._Debug != 0){
			GUILayout.Label(fps_check.fps_info); // information
		}
	}

//初期化
//引数：なし
//戻り値：なし
	public virtual void Start () {
		// The first Update frame runs the AWAKE step.
		GameMainStep = (int)(GMAIN_STEP.GMAIN_AWAKE);
	}
	
// Update is called once per frame
//更新
//引数：なし
//戻り値：なし
	public virtual void Update () {
		int res;
		int step;

		fps_check.CheckFPS();

		step = 0;

		switch( GameMainStep ){
		// StageSelectJob(0) resets its step and runs step 0 in the same call, so the fade-in
		// starts and the menu is drawn this frame.
		case (int)(GMAIN_STEP.GMAIN_AWAKE):     // タッチの初期化、バックアップデータの読み込み
		 		TouchFunc.Init();
				backup.GameDataLoad();
				StageSelect.StageSelectJob(0);
		    GameMainStep = (int)(GMAIN_STEP.GMAIN_STAGE_SEL);
			break;
		case (int)(GMAIN_STEP.GMAIN_STAGE_SEL):	// ステージセレクト
				// Returns 0 while selection is in progress, otherwise a stage from 1 to 4.
				// Subtracting 1 gives the zero-based stage for Bomber.GameInit.
				step = StageSelect.StageSelectJob(1);
				if( 0 == step ){
					break; //抜ける
				}
				Bomber.GameInit((ushort)(step-1));
		    GameMainStep = (int)(GMAIN_STEP.GMAIN_INIT);
			break;
		case (int)(GMAIN_STEP.GMAIN_INIT):	// 初期化
			// Takes one frame on its own before GameJob is first called.
			iInitFlag = 0;
		    GameMainStep = (int)(GMAIN_STEP.GMAIN_PLAY);
			break;
		case (int)(GMAIN_STEP.GMAIN_PLAY):	// プレイ中
				// A nonzero result sends the loop back to AWAKE, which sets up touch again,
				// reloads the save data and reopens stage selection.
				res = Bomber.GameJob();
				if( 0 == res ){
					break; //抜ける
				}
			GameMainStep = (int)(GMAIN_STEP.GMAIN_AWAKE);
			break;
		default:	// それ以外はアサートに持っていく
				// None of the cases above names GMAIN_ASSERT, so once it is set every later frame
				// comes back here.
				GameMainStep = (int)GMAIN_STEP.GMAIN_ASSERT;
			break;
		}
	}
}
//SC1画面遷移
[System.Serializable]
public class StageSelect : MonoBehaviour{
	/// <summary>
	/// Shared between calls, so the selection runs as one step per frame.
	/// </summary>
	public static int step;
	public static float waitTime;
	public static int select_stage;					// 選んだステージ

	static public void Init(){
		step = 0;
	}


	/// <summary>
	/// Steps are: 0 starts the fade-in and draws the menu; 1 waits for the fade, then starts the
	/// BGM; 2 polls touches; 3 waits for the fade-out, then removes the menu. After a stage is
	/// returned, step stays at 4, which no case handles, so calls return 0 until init_flag 0 resets
	/// it.
	/// </summary>
	static public int StageSelectJob(int init_flag){
		if( 0 == init_flag ){
			StageSelect.step = 0;
		}

		switch( StageSelect.step ){
		case 0:
			// The fade is started with 0 and polled with 1 until it returns nonzero.
			system.FadeIN(0);
			DispSelectSc.DispSelect();
			step ++;
			break;
		case 1:
            if (system.FadeIN(1) != 0){
					GameSound.PlayBGM( (int)GameBGM_CODE.BGM_STAGE_SEL );
					system.DeleteFadeInOut();
					step ++;
			}
			break;
		case 2:	// セレクト
			// 0 keeps waiting; 1 to 4 are the stage pictures, and 5, the back button, leaves for
			// the title scene instead of returning.
			select_stage = TouchFunc.CheckTouch( StageSelectTouchData.StageSelectBtnRect );
			if( 0 == select_stage ){
				break;
			}
			// ステージセレクト画面
			system.FadeOUT(0);
			GameSound.FadeOutStart();
			step ++;
			break;
		case 3:
			GameSound.FadeOutJob();
			if( system.FadeOUT(1) != 0 ){
				//タイトル画面の削除
				DispSelectSc.MenuDelete();

				// The back button loads the title scene, and this call still returns 0.
				if( select_stage >= 5 ){
					GameSound.StopBGM();
					UnityEngine.SceneManagement.SceneManager.LoadScene("title");
				}else{
					GameSound.StopBGM();
					return(select_stage);
				}
			}
			break;
		}
	    return(0);
	}
}

//
//
//タッチ情報
//-----------------------------------------------------------------------------------------------
//ゲームオーバーの座標情報
[System.Serializable]
public class ResultTouchData :MonoBehaviour{
	/// <summary>
	/// Rectangles use the same top-left pixel coordinates as the drawing code. Both lists end with
	/// an all-zero entry.
	/// </summary>
	static public Rect[] GameOverBtnRect =   {
		new Rect(100, 450, 260, 70), // １つめのボタン
		new Rect(600, 450, 260, 70),   // ２つめのボタン
		new Rect(0, 0, 0 ,0)


	};
	// 結果画面の座標情報
	static public Rect[] ResultBtnRect =   {
		new Rect(100, 450, 260, 70), // １つめのボタン
		new Rect(600, 450, 260, 70),   // ２つめのボタン
		new Rect(0, 0, 0 ,0)
	};

}
//セレクト画面の座標情報
[System.Serializable]
public class  StageSelectTouchData: MonoBehaviour
	{
	//まずは各ステージ名
	static public Rect[] StageSelectBtnRect =   {
		new Rect(120, 100, 240, 160), // １つめのボタン
		new Rect(600, 100, 240, 160),   // ２つめのボタン
		new Rect(120, 300, 240, 160), // ３つめのボタン
		new Rect(600, 300, 240, 160),   // ４つめのボタン
		new Rect(783, 532, 143, 53),	// 最後は終わり専用
		new Rect(0, 0, 0, 0)

	};
}

//-----------------------------------------------------------------------------------------------
//共通的に使う部分
[System.Serializable]
public class CharCommon : MonoBehaviour {

	/// <summary>
	/// All pixel coordinates in these classes are in this 960 by 640 space, whatever the real
	/// screen size.
	/// </summary>
	public static float	ScH =(480*2);	// 横
	public static float	ScV =(320*2);	// 縦

	// Use this for initialization
	public virtual void Start () {

	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	//各統一項目
	//現在の画面の大きさの取得
	public static Vector3 GetScreenSize(){
		Vector3	g_size;
		g_size.x = ScH;
		g_size.y = ScV;
		g_size.z = 0f;
		return(g_size);
	}
	// 左上のx,yから画像の元の大きさを入れて、左下の座標を返す

	public static Vector2 GetLeftPosition(int x, int y, Vector2 size){
		Vector2 g_pos;
		// Turns a top-left, y-down position into the object's centre with y up. At x 100, y 50
		// with size 200 by 100, this gives (200, 640 - 50 - 50 = 540).
		g_pos.x = (size.x / 2) + x;
		g_pos.y = ScV - (size.y / 2 ) - y;
		return(g_pos);
	}

	//描画位置
	public static void SetPosition(GameObject obj, Vector3 posi, float [] rectdata){
		// The local scale becomes the rect's pixel width and height, so it is set before the
		// size-dependent centring below. z is passed through unchanged.
		Vector2 g_len = RectCommon.GetCharSize(rectdata);

		//X方向の大きさを戻す
		Vector3 scale = obj.transform.localScale;
		scale.x = g_len.x;
		//Y方向の大きさを戻す
		scale.y = g_len.y;
		//Z方向の大きさを固定
		scale.z = 1;
		obj.transform.localScale = scale;

		Vector2 g_pos;

		g_pos = GetLeftPosition((int)posi.x, (int)posi.y, g_len);
		Vector3 position = obj.transform.localPosition;
		position.x = g_pos.x;
		position.y = g_pos.y;
		position.z = posi.z;
		obj.transform.localPosition = position;
	}

	public static void SetPositionRate(GameObject obj, Vector3 posi, float [] rectdata, float xsize, float ysize){
		Vector2 g_len = RectCommon.GetCharSize(rectdata);

		// The size is scaled before centring, so posi stays the top-left corner of the shrunk
		// image.
		g_len.x = g_len.x * xsize;
		g_len.y = g_len.y * ysize;

		//X方向の大きさを戻す
		Vector3 scale = obj.transform.localScale;
		scale.x = g_len.x;
		//Y方向の大きさを戻す
		scale.y = g_len.y;
		//Z方向の大きさを固定
		scale.z = 1;
		obj.transform.localScale = scale;


		Vector2 g_pos;

		g_pos = GetLeftPosition((int)posi.x, (int)posi.y, g_len);
		Vector3 position = obj.transform.localPosition;
		position.x = g_pos.x;
		position.y = g_pos.y;
		position.z = posi.z;
		obj.transform.localPosition = position;
	}

	public static Vector3 GetCharPosi(GameObject obj){
		Vector3 g_posi;
		// Inverse of GetLeftPosition. A centre of (200, 540) with scale 200 by 100 gives back x
		// 100, y 640 - (540 + 50) = 50.
		g_posi.x = obj.transform.localPosition.x - (obj.transform.localScale.x /2);
		g_posi.y = ScV-(obj.transform.localPosition.y + (obj.transform.localScale.y /2));
		g_posi.z = obj.transform.localPosition.z;
		return(g_posi);
	}
	public static void SetSizeScaleRate( GameObject obj, float x, float y ){
		Vector3 scale = obj.transform.localScale;
		// Only the scale changes, so the centre stays put and the top-left corner moves.
		scale.x = scale.x * x;
		scale.y = scale.y * y;
		obj.transform.localScale = scale;
	}

	//テクスチャの画像サイズ
	//基本的にTransparentを想定（音符など透明なところを入れると編集が必要なので、ここでは手を加えない）
	public static void SetTexture(GameObject obj, float [] rectdata, float [] baserect){

		// The base rect's entries 2 and 3 act as the texture's pixel width and height. For rect
		// {100, 40, 200, 80} in a 1000 by 500 base, the scale is (0.2, 0.16) and the offset is
		// (0.1, 1 - 0.16 - 0.08 = 0.76).
		Vector2 g_len = RectCommon.GetRectSize(rectdata, baserect);
		Vector2 g_offset = RectCommon.GetRectOffset(rectdata, baserect);

		obj.GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", g_offset);
		obj.GetComponent<Renderer>().material.SetTextureScale ("_MainTex", g_len);
	}

	//動かす
	public static void MoveObj(GameObject obj, Vector3 posi){
		// Writes localPosition directly, with no top-left conversion, so posi must already be a
		// centre in y-up units.
		Vector3 position = obj.transform.localPosition;
		position.x = posi.x;
		position.y = posi.y;
		position.z = posi.z;
		obj.transform.localPosition = position;
	}

	public static void MoveYposiObj(GameObject obj, int y){
		Vector3 position = obj.transform.localPosition;
		// Subtracting moves the object down the screen, so positive y matches the y-down pixel
		// sense.
		position.y = position.y - y;
		obj.transform.localPosition = position;

	}

	//テクスチャ入れ替え
	//	Shaderに関しては各処理で実施してもらう(このコードは中抜けしながら、処理に向かう際に触るので)
	//	ReSource/Charにあることが原則なので、いつかはReSOurceにあるの取り出すメソッドを作る必要あり。
	//	今はChar専用のシェーダーにしておく
	public static void ChangeTextureFile(GameObject obj, string filename){
		// Loads a Texture2D from a Resources path, switches to the Unlit/Transparent shader, then
		// asks Unity to unload assets nothing references.
		obj.GetComponent<Renderer>().material.mainTexture  = (Texture)Resources.Load( filename, typeof(Texture2D));
		obj.GetComponent<Renderer>().material.shader  = Shader.Find( "Unlit/Transparent");
		Resources.UnloadUnusedAssets(); //不要なアセットの削除
	}
}

//各メソッドを構成するのみのもの
//旧音符情報
[System.Serializable]
public class RectCommon : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	//テクスチャ用情報取得
	public static Vector2 GetRectSize(float [] rectdata, float [] rectbase){
		Vector2	size;

		//rectdata[x,y,w,h、
		//rectbase[0, 1, x, y]
		//rectbase[2,3,0,0]
		//x = 100 / 100 y = 100/100

		//100 / 640  = 0.15625

		size.x = rectdata[2] / rectbase[2];
		size.y = rectdata[3] / rectbase[3];
		return(size);
	}
	//テクスチャの表示オフフセット
	public static Vector2 GetRectOffset(float [] rectdata, float [] rectbase){
		Vector2	offset;

		//rectdata[x,y,w,h、
		//rectbase[0, 1, x, y]
		//rectbase[2,3,0,0]
		//x = 0 / 960、y = 0 / 640

		offset.x = rectdata[0] / rectbase[2];
		// UV y grows upward while rect y grows downward, so the offset is measured from the top: 1
		// minus the height fraction minus the top fraction.
		offset.y = 1 - (rectdata[3]/rectbase[3]) - (rectdata[1] / rectbase[3]) ;
		return(offset);
	}

	//描画用情報取得
	public static Vector2 GetCharSize(float [] rectdata){
		Vector2	size;
		//rectdata[x,y,w,h、
		size.x = rectdata[2];
		size.y = rectdata[3];
		return(size);
	}
}
//画面情報
[System.Serializable]
public class screen : MonoBehaviour {
// 背景
	public GameObject BG_Prefab;
	public static GameObject BgPrefab;
	// 背景オブジェクト
	public static GameObject[] BgObj;

// Use this for initialization
//初期化
//引数：なし
//戻り値：なし
	public virtual void Start () {
		// Copies the prefab into the static field and allocates two background slots. The static
		// methods below act on neither.
		BgPrefab = BG_Prefab;
		BgObj = new GameObject[2];
	}
	
// Update is called once per frame
//更新
//引数：なし
//戻り値：なし
	public virtual void Update () {
	}

//Bg呼び出し
//引数：なし
//戻り値：なし
	public static void DispBG()
	{
	}

//Bg削除
//引数：なし
//戻り値：なし
	public static void BGDelete()
	{
	}

//アニメBG拡大
//引数：なし
//戻り値：なし
	public static void BGkakumeiON()
	{
	}

//アニメBG縮小
//引数：なし
//戻り値：なし
	public static void BGkakumeiOFF()
	{
	}


}
