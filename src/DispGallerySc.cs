/*
 * Builds and removes the gallery screen's sprites as static GameObjects, so GalleryMain can drive
 * them through static calls. Start copies the inspector prefabs and clips into static fields and
 * allocates the 20-slot tile array, so it must run before any display or delete call. DispGallery
 * lays out the background, title and back button, then the mini gallery grid, whose tint depends
 * on the stage values in backup. A chosen tile adds a picture or a video player on top. Each
 * Delete method destroys one group and nulls its field, so a second call does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.Video;

// ギャラリー表示処理
[Serializable]
public class DispGallerySc : MonoBehaviour {

	/// <summary>
	/// Each inspector prefab is mirrored into a same-named static field in Start, because every
	/// display method is static.
	/// </summary>
	public  GameObject BG_Prefab;// BG用プレハブ
	public static GameObject BgPrefab;
	public  GameObject VIDEO_Prefab;	// video用プレハブ
	public static GameObject VideoPrefab;
	public  GameObject[] Stage_Prefab;// BG用プレハブ
	public static GameObject[] StagePrefab;
	public  GameObject MiniGall_Prefab;	// ミニ写真用プレハブ
	public static GameObject MiniGallPrefab;

	public static GameObject GalleryBgObj;
	public static GameObject VideoObj;
	public static GameObject TopObj;
	public static GameObject BackObj;
	public static GameObject[] StageObj;
	public static GameObject SelectPicObj;
	public static GameObject ClrObj;

	public VideoClip[] Video_Clip;// 動画データ
	public static VideoClip[] videoClip;

	// Use this for initialization
	//------------------------------------------------------------
	public virtual void Start () {
		BgPrefab = BG_Prefab;
		VideoPrefab = VIDEO_Prefab;
		StagePrefab = Stage_Prefab;
		MiniGallPrefab = MiniGall_Prefab;
		// Sized at 20 to match the 5 by 4 grid that DispGalleryMini builds; DeleteMiniGallery also
		// needs this array to exist.
		StageObj = new GameObject[20];
		videoClip = Video_Clip;
	}
	//------------------------------------------------------------
	// Update is called once per frame
	public virtual void Update () {

	}
	//----------------------------------------------
	// ミニギャラリー表示
	public static void DispGalleryMini(){
		Vector3	pos = new Vector3();
		int i;
		int j;

		// Tile i sits at x = 22 + 183*(i%5), y = 82 + 125*(i/5), the same origins as
		// GalleryTouchData.GalleryBtnRect entries 1 to 20; for example, i = 7 lands at (388, 207).
		pos.x = 22;// 22,205,388,571,754
		pos.y = 82;// 82,207,332,457
		pos.z = 9;
		for(i=0;i<20;i++){
			j = 0;
			if( i <= 4){
				// Each row of five reads one stage value and lights tile i when that value is at
				// least i%5; with iStage2 = 2, tiles 5, 6 and 7 are lit and tiles 8 and 9 stay
				// dark.
				if(backup.iStage1 >= (i%5)) j=1;
			}else if(i >= 5 && i <= 9){
				if(backup.iStage2 >= (i%5)) j=1;
			}else if(i >= 10 && i <= 14){
				if(backup.iStage3 >= (i%5)) j=1;
			}else if(i >= 15 && i <= 19){
				if(backup.iStage4 >= (i%5)) j=1;
			}
			// Tiles outside 5 to 9 are forced dark whatever their stage value, so only the second
			// row can appear lit.
			if(i < 5 || i > 9)	j=0;
			StageObj[i] = Instantiate(MiniGallPrefab);
			CharCommon.SetTexture(StageObj[i],Gallerysc_rect.MiniGalleryRect[i+1],Gallerysc_rect.MiniGalleryRect[0]);
			CharCommon.SetPosition (StageObj[i], pos, Gallerysc_rect.MiniGalleryRect[i+1]);
			if(j == 0){
				// Dark tiles keep their texture but are tinted near black through the renderer's
				// material color.
				StageObj[i].GetComponent<Renderer>().material.color =new Color32 (10, 10, 10, 255);
			}
			pos.x += 183;
			if( (i+1)%5==0){
				pos.x = 22;
				pos.y += 125;
			}
		}
	}
	//----------------------------------------------
	// ギャラリー表示
	public static void DispGallery(){
		Vector3	pos = new Vector3();
		pos.x = 0;
		pos.y = 0;
		pos.z = 10;

		// BG
		GalleryBgObj = Instantiate(BgPrefab);
		CharCommon.SetTexture (GalleryBgObj, mainsc_rect.Menu01Rect[1], mainsc_rect.Menu01Rect[0]);
		CharCommon.SetPosition (GalleryBgObj, pos, mainsc_rect.Menu01Rect[1]);
		// Gallery文字
		pos.x = 330;
		pos.y = 20;
		pos.z = 9;
		TopObj = Instantiate(BgPrefab);
		CharCommon.SetTexture (TopObj, mainsc_rect.Menu01Rect[3], mainsc_rect.Menu01Rect[0]);
		CharCommon.SetPosition (TopObj, pos, mainsc_rect.Menu01Rect[3]);

		// Back
		pos.x = 787;
		pos.y = 20;
		pos.z = 9;
		BackObj = Instantiate(BgPrefab);
		CharCommon.SetTexture (BackObj, mainsc_rect.Menu01Rect[4], mainsc_rect.Menu01Rect[0]);
		CharCommon.SetPosition (BackObj, pos, mainsc_rect.Menu01Rect[4]);

		DispGalleryMini();
	}
	//----------------------------------------------
	// ギャラリー選択後表示
	public static void DispSelectPic(int num){
		Vector3	pos = new Vector3();
		pos.x = 0;
		pos.y = 0;
		pos.z = 7;

		// num indexes StagePrefab directly; GalleryMain passes 5 to 8 here, so the array needs at
		// least nine entries.
		SelectPicObj = Instantiate(StagePrefab[num]);
		CharCommon.SetTexture (SelectPicObj, mainsc_rect.Char01Rect[1], mainsc_rect.Char01Rect[0]);
		CharCommon.SetPosition (SelectPicObj, pos, mainsc_rect.Char01Rect[1]);
	}
	//----------------------------------------------
	// ギャラリー選択後表示削除
	public static void DeleteSelectPic(){
		if(SelectPicObj != null){
			Destroy(SelectPicObj);
			SelectPicObj = null;
		}
	}
	//----------------------------------------------
	// 動画表示
	public static void DispVideo(int num){
		Vector3	pos = new Vector3();
		// An existing player object is reused; only its clip is swapped and playback restarted.
		if(VideoObj == null){
			pos.x = 0;
			pos.y = 0;
			pos.z = 7;
			VideoObj = Instantiate(VideoPrefab);
		}
		CharCommon.SetTexture (VideoObj, Gallerysc_rect.VideoRect[1], Gallerysc_rect.VideoRect[0]);
		CharCommon.SetPosition (VideoObj, pos, Gallerysc_rect.VideoRect[1]);
		VideoPlayer	vp = VideoObj.GetComponent<VideoPlayer>();
		// num is a clip index, not a tile number: GalleryMain passes SelectNum/5, so tile 9 plays
		// clip 1.
		vp.clip = videoClip[num];
		// ビデオ再生
		vp.Play();
	}
	//----------------------------------------------
	// ビデオスピード変更
	public static void SetVideoSpeed(float sp){
		// Requires DispVideo to have created VideoObj first.
		VideoPlayer vp	= VideoObj.GetComponent<VideoPlayer>();
		vp.playbackSpeed = sp;
	}
	//----------------------------------------------
	// ビデオ削除
	public static void VideoDelete(){
		if(VideoObj != null){
			Destroy( VideoObj );
			VideoObj = null;
		}
	}
	//----------------------------------------------
	// メッセージ表示
	public static void DispClrMessage(){
		Vector3	pos = new Vector3();
		pos.x = 278;
		pos.y = 244;
		pos.z = 5;
		// Uses entry 21 of MiniGalleryRect, drawn at (278, 244) with z 5 rather than the tiles' 9.
		ClrObj = Instantiate(MiniGallPrefab);
		CharCommon.SetTexture (ClrObj, Gallerysc_rect.MiniGalleryRect[21], Gallerysc_rect.MiniGalleryRect[0]);
		CharCommon.SetPosition (ClrObj, pos, Gallerysc_rect.MiniGalleryRect[21]);
	}
	//----------------------------------------------
	// メッセージ表示削除
	public static void DeleteClrMessage(){
		if(ClrObj != null){
			Destroy(ClrObj);
			ClrObj = null;
		}
	}
	//----------------------------------------------
	// ミニギャラリー削除
	public static void DeleteMiniGallery(){
		int i;

		// テクスチャ削除
		for(i=0;i<20;i++){
			if(StageObj[i] != null){
				Destroy( StageObj[i] );
				StageObj[i] = null;
			}
		}
	}
	//----------------------------------------------
	// ギャラリー削除
	public static void DeleteGallerySc(){
		// Each group is null-checked before Destroy and cleared afterwards, so this full teardown
		// still works after partial deletes.
		if(GalleryBgObj != null){
			Destroy( GalleryBgObj );
			GalleryBgObj = null;
		}
		if(TopObj != null){
			Destroy( TopObj );
			TopObj = null;
		}
		if(BackObj != null){
			Destroy( BackObj );
			BackObj = null;
		}
		DeleteMiniGallery();
		DeleteClrMessage();
		DeleteSelectPic();
		VideoDelete();
	}
}
