using UnityEngine;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the player's own scenes and frames, as typed taps do.
public static class Game
{
	static StringWriter printed;

	// Starts from a known state: the saved values given (none by default) and the scene named.
	public static void Start(string scene, int stage1 = 0, int stage2 = 0)
	{
		File.Delete("PlayerPrefs.txt");
		if( stage1 + stage2 > 0 )
		{
			PlayerPrefs.SetInt("bStage1", stage1);
			PlayerPrefs.SetInt("bStage2", stage2);
		}
		Console.SetOut(printed = new StringWriter());
		Player.Load(scene);
	}
	public static string Printed => printed.ToString();
	public static void Wait(float seconds) => Player.Frames((int)(seconds * 60));
	public static void Tap(float x, float y) => Player.Tap("Fire1", x, y);
	public static bool Has(string name) => GameObject.scene.Any(o => o.name == name);
	public static string Bgm => GameSound.NowBgmPrefab ? GameSound.NowBgmPrefab.name : null;
	public static Color Colour(GameObject o) => o.GetComponent<Renderer>().material.color;

	// Whether o shows that rect of its sheet.
	public static bool Shows(GameObject o, float[] rect, float[] sheet)
	{
		Vector2 want = RectCommon.GetRectOffset(rect, sheet), got = o.GetComponent<Renderer>().material.mainTextureOffset;
		return want.x == got.x && want.y == got.y;
	}
	public static bool ShowsPart(GameObject o, int rect) => Shows(o, mainsc_rect.Parts01Rect[rect], mainsc_rect.Parts01Rect[0]);
	public static bool ShowsDigit(GameObject o, int digit) => Shows(o, NumRect.NumberDataRect[21 + digit], NumRect.NumberDataRect[0]);

	// From the stage select, stage n (1 to 4) until its board is in play.
	public static void PlayStage(int n)
	{
		Start("game");
		Wait(1);
		Tap(120 + 480 * ((n - 1) % 2) + 120, 100 + 200 * ((n - 1) / 2) + 80);
		Wait(2);
	}
	public static IEnumerable<(int gyo, int retsu)> Cells =>
		from g in Enumerable.Range(0, Bomber.iGyo) from r in Enumerable.Range(0, Bomber.iRetsu) select (g, r);
	public static bool Bomb((int gyo, int retsu) c) => Bomber.bBomberData[c.gyo, c.retsu] == 255;
	public static void TapCell((int gyo, int retsu) c, string button = "Fire1") =>
		Player.Tap(button, c.retsu * Bomber.iMasuSize + Bomber.iMasuSize / 2, 64 + c.gyo * Bomber.iMasuSize + Bomber.iMasuSize / 2);
}
