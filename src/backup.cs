/*
 * Keeps the four stage progress values in static fields and copies them to and from PlayerPrefs
 * under one key each; GalleryMain loads them on entry and saves after unlock-all or clear.
 */
using System;

using UnityEngine;

// セーブデータ
[Serializable]
public class backup : MonoBehaviour {

	/* 保存データ */
	public static int iStage1;
	public static int iStage2;
	public static int iStage3;
	public static int iStage4;

	// データ保存
	public static void GameDataSave()
	{
		PlayerPrefs.SetInt("bStage1", iStage1);
		PlayerPrefs.SetInt("bStage2", iStage2);
		PlayerPrefs.SetInt("bStage3", iStage3);
		PlayerPrefs.SetInt("bStage4", iStage4);
	}

	// データ読み込み
	public static void GameDataLoad()
	{
	// データがない場合は初期値代入
		iStage1 = PlayerPrefs.GetInt("bStage1");
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install loads every stage as
		// 0.
		iStage2 = PlayerPrefs.GetInt("bStage2");
		iStage3 = PlayerPrefs.GetInt("bStage3");
		iStage4 = PlayerPrefs.GetInt("bStage4");
	}

}
