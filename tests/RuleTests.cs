/*
 * These tests check single rules under the jobs: bomb placement and neighbour counts, how an empty
 * cell opens its region, when a round counts as clear, where a touch hits, how long a fade takes,
 * how numbers are laid out, that saved progress never drops, and which gallery pictures open. Most
 * load a scene and run at least one frame so the scripts' Awake and Start have run. They then call
 * the game's static methods directly, writing into Bomber's board arrays to set up exact cases.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests
{
	[Fact]
	public void BombsGoOnDistinctCellsAndNumbersCountTheirNeighbours()
	{
		Game.Start("game");
		Player.Frame();
		foreach( ushort sub in new ushort[] { 0, 3 } )
		{
			Bomber.usSubStageNo = sub;
			Bomber.GameInitEvery();
			Bomber.MakeBomberData(Bomber.usBomberCnt);
			// Two bombs on one cell would leave fewer 255 cells than usBomberCnt, so an equal
			// count shows every bomb is on its own cell.
			Assert.Equal(Bomber.usBomberCnt, Game.Cells.Count(Game.Bomb));
			foreach( var c in Game.Cells.Where(c => !Game.Bomb(c)) )
			{
				// The 3 by 3 window includes the cell itself, which is harmless because the cell
				// is not a bomb. Edge cells get a smaller window, since Cells only yields cells on
				// the board.
				int around = Game.Cells.Count(n => Math.Abs(n.gyo - c.gyo) <= 1 && Math.Abs(n.retsu - c.retsu) <= 1 && Game.Bomb(n));
				Assert.Equal(around, Bomber.bBomberData[c.gyo, c.retsu]);
			}
		}
	}

	[Fact]
	public void AnEmptyCellOpensItsRegionAndBorderButNotPastABombOrAFlag()
	{
		Game.PlayStage(1);
		// A wall of bombs down column 5; the empty cells left of it form one region.
		foreach( var c in Game.Cells )
		{
			// With column 5 all bombs and every other cell set to 0, MakeNumberData must give
			// column 4 nonzero counts. That makes column 4 the numbered border of the empty region
			// in columns 0 to 4.
			Bomber.bBomberData[c.gyo, c.retsu] = (byte)(c.retsu == 5 ? 255 : 0);
		}
		Bomber.MakeNumberData();
		// The flag is placed before the opening tap, so the region must open around it and leave
		// it flagged.
		Game.TapCell((3, 1), "Fire2");
		Game.TapCell((0, 0));
		foreach( var c in Game.Cells )
		{
			int expected = c.retsu >= 5 ? 255 : c == (3, 1) ? 1 : 0;
			Assert.Equal(expected, Bomber.bOpenData[c.gyo, c.retsu]);
		}
	}

	[Fact]
	public void ARoundClearsOnlyWithEverySafeCellOpenAndEveryBombFlagged()
	{
		Game.PlayStage(1);
		var bomb = Game.Cells.First(Game.Bomb);
		var empty = Game.Cells.First(c => Bomber.bBomberData[c.gyo, c.retsu] == 0);
		var numbered = Game.Cells.First(c => !Game.Bomb(c) && Bomber.bBomberData[c.gyo, c.retsu] > 0);
		foreach( var c in Game.Cells )
		{
			// Every safe cell open and every bomb flagged is the one state expected to give 1.
			Bomber.bOpenData[c.gyo, c.retsu] = (byte)(Game.Bomb(c) ? 1 : 0);
		}
		Assert.Equal(1, Bomber.OpenBlockCheck());

		// The flag moved from a bomb to an empty cell: the counts match, but the board is not clear.
		Bomber.bOpenData[bomb.gyo, bomb.retsu] = 0;
		Bomber.bOpenData[empty.gyo, empty.retsu] = 1;
		Assert.Equal(0, Bomber.OpenBlockCheck());

		// A bomb left unflagged: one flag is left.
		Bomber.bOpenData[empty.gyo, empty.retsu] = 0;
		Bomber.bOpenData[bomb.gyo, bomb.retsu] = 255;
		Assert.Equal(0, Bomber.OpenBlockCheck());
		// One flag is left, so its leading zero is dropped: the tens digit is destroyed and only
		// the units digit shows 1.
		Assert.Null(DispMainSc.FlagCntObj[0]);
		Assert.True(Game.ShowsDigit(DispMainSc.FlagCntObj[1], 1));

		// More flags than bombs: the flags left stay at 0.
		Bomber.bOpenData[bomb.gyo, bomb.retsu] = 1;
		Bomber.bOpenData[numbered.gyo, numbered.retsu] = 1;
		Bomber.bOpenData[empty.gyo, empty.retsu] = 1;
		Assert.Equal(0, Bomber.OpenBlockCheck());
		Assert.True(Game.ShowsDigit(DispMainSc.FlagCntObj[1], 0));
	}

	[Fact]
	public void TouchesHitARectOnReleaseWithinItsEdges()
	{
		Game.Start("title");
		Player.Frame();
		int At(float x, float y, string button = "Fire1")
		{
			// Only buttonUp is set, and y is flipped against the 640-pixel height as Tap does, so
			// this asks whether a release at x,y hits.
			Input.mousePosition = new Vector3(x, 640 - y, 0);
			Input.buttonUp = button;
			int hit = TouchFunc.CheckTouch(TitleTouchData.TitleBtnRect);
			Input.buttonUp = null;
			return hit;
		}
		// Button 1 spans x 359 to 599 and y 505 to 555, edges included. So 599,555 hits, while
		// 600,530 and 479,556 fall just outside. Button 2 starts at y 572 and x 359, so 358,600
		// misses by one pixel.
		Assert.Equal(new[] { 1, 1, 0, 0, 2, 0 }, new[] { At(359, 505), At(599, 555), At(600, 530), At(479, 556), At(359, 572), At(358, 600) });
		Assert.Equal(0, At(479, 530, "Fire2"));
		Assert.Equal(0, At(479, 530, null));
	}

	[Fact]
	public void FadesGoFromBlackToClearAndBackInAboutHalfASecond()
	{
		Game.Start("title");
		Player.Frame();
		int Frames(Func<int, int> fade)
		{
			// fade(0) starts the fade, and each fade(1) is one step until it returns nonzero. 30
			// to 34 steps at 60 a second is about half a second.
			int frames = 1;
			for( fade(0) ; fade(1) == 0 ; frames++ )
			{
			}
			return frames;
		}
		Assert.InRange(Frames(system.FadeIN), 30, 34);
		Assert.Equal(0, Game.Colour(system.FadeInOutObj).a);
		Assert.InRange(Frames(system.FadeOUT), 30, 34);
		Assert.Equal(1, Game.Colour(system.FadeInOutObj).a);
	}

	[Fact]
	public void NumbersDropLeadingZerosAndKeepTheRestRightAligned()
	{
		Game.Start("title");
		GameObject[] digits = Enumerable.Range(0, 5).Select(i => new GameObject("digit")).ToArray();
		foreach( GameObject d in digits )
		{
			d.AddComponent<Renderer>();
		}
		// 305 in five digits is 00305. The two leading zeros are removed and 3, 0, 5 are
		// right-aligned, with the last digit 120 pixels right of the starting x of 100.
		number.DispNumber(new Vector3(100, 12, 7), 305, 5, digits, 21);
		Assert.Null(digits[0]);
		Assert.Null(digits[1]);
		Assert.True(Game.ShowsDigit(digits[2], 3) && Game.ShowsDigit(digits[3], 0) && Game.ShowsDigit(digits[4], 5));
		Assert.Equal(220, CharCommon.GetCharPosi(digits[4]).x);
		// A value of 0 still keeps its last digit showing 0 rather than being dropped.
		number.DispNumber(new Vector3(100, 12, 7), 0, 2, digits[3..], 21);
		Assert.True(Game.ShowsDigit(digits[4], 0));
	}

	[Fact]
	public void SavedProgressOnlyRises()
	{
		Game.Start("game", stage1: 3);
		Player.Frame();
		Bomber.usStageNo = 0;
		foreach( ushort sub in new ushort[] { 1, 3 } )
		{
			Bomber.usSubStageNo = sub;
			// Sixty-one steps with 1 carry the clear job through to saving. Clearing sub-stage 1
			// would save 2, under the saved 3, so 3 stays; clearing sub-stage 3 raises it to 4.
			Bomber.StageClearJob(0);
			for( int i = 0 ; i < 61 ; i++ )
			{
				Bomber.StageClearJob(1);
			}
			Assert.Equal(sub == 1 ? 3 : 4, PlayerPrefs.GetInt("bStage1"));
		}
	}

	[Fact]
	public void OnlyRowTwoPicturesUpToTheSavedProgressOpen()
	{
		Game.Start("gallery", stage1: 4, stage2: 1);
		Game.Wait(1);
		// With stage2 at 1, only thumbnails 5 and 6 open. Thumbnail 1 stays dim even though stage1
		// is 4.
		Assert.Equal(new[] { 10 / 255f, 1, 1, 10 / 255f }, new[] { 1, 5, 6, 7 }.Select(i => Game.Colour(DispGallerySc.StageObj[i]).r));
		// A tap on a dim thumbnail opens nothing. A tap on an open one shows a clone of its
		// prefab.
		Game.Tap(478, 267);
		Game.Wait(1.5f);
		Assert.Null(DispGallerySc.SelectPicObj);
		Game.Tap(295, 267);
		Game.Wait(1.5f);
		Assert.Equal("Stage_Prefab6(Clone)", DispGallerySc.SelectPicObj.name);
	}
}
