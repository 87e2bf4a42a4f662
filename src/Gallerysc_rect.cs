/*
 * Supplies the texture regions that DispGallerySc passes to CharCommon.SetTexture and SetPosition,
 * each row given as x, y, width, height. Entry 0 of each table goes in as the second SetTexture
 * argument beside the chosen region. Mini gallery cells are 180 by 120 on a 181 by 121 pitch, five
 * across and four down. Grid tile i uses entry i+1, and entry 21 is the 404 by 153 clear message.
 * DispVideo uses VideoRect entry 1.
 */
using System;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.SceneManagement;

// ミニギャラリー用データ
[Serializable]
public class Gallerysc_rect : MonoBehaviour {
	// [x,y,サイズ,サイズ];
	public static float[][] MiniGalleryRect = {
					new float[] { 0,   0, 1024, 1024},//メニューBG
					new float[] {   0,    0,  180,  120},// 1:
					new float[] { 181* 1,0,  180,  120},// 2:
					new float[] { 181* 2,0,  180,  120},// 3:
					new float[] { 181* 3,0,  180,  120},// 4:
					new float[] { 181* 4,0,  180,  120},// 5:
					new float[] {   0,  121* 1,180,120},// 6:
					new float[] { 181* 1,121* 1, 180, 120},// 7:
					new float[] { 181* 2,121* 1, 180, 120},// 8:
					new float[] { 181* 3,121* 1, 180, 120},// 9:
					new float[] { 181* 4,121* 1, 180, 120},//10:
					new float[] {   0,  121* 2, 180, 120},//11:
					new float[] { 181* 1,121* 2, 180, 120},//12:
					new float[] { 181* 2,121* 2, 180, 120},//13:
					new float[] { 181* 3,121* 2, 180, 120},//14:
					new float[] { 181* 4,121* 2, 180, 120},//15:
					new float[] {   0,  121* 3, 180, 120},//16:
					new float[] { 181* 1,121* 3, 180, 120},//17:
					new float[] { 181* 2,121* 3, 180, 120},//18:
					new float[] { 181* 3,121* 3, 180, 120},//19:
					new float[] { 181* 4,121* 3, 180, 120},//20:
					new float[] {   0,  485, 404, 153},//21:
					new float[] {  0,    0,  10,  10},
				};
//	[x,y,サイズ,サイズ];
	public static float[][] VideoRect = {
					new float[] { 0,   0, 960, 640},// ビデオ
					new float[] { 0,   0, 960, 640},// ビデオ(IOS/OSX用)
					new float[] {    0,    0,     10,     10},
				};
	public static float[][] MaskRect = {
					new float[] { 0,   0, 256, 256},//ミニギャラリーマスク
					new float[] { 0,   0,  36,  36},//バー
					new float[] {    0,    0,     10,     10},
				};
}
