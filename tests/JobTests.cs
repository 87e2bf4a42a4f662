/*
 * Each test drives part of the game end to end through the console player. It starts a scene with
 * Game.Start or Game.PlayStage, taps screen points and waits whole frames, then checks the scene
 * name, the music clone's name, saved preferences, and the sheet offsets and colours of the game's
 * objects. Taps are in pixels from the top-left of a 960 by 640 screen. Game.Wait truncates
 * seconds to frames at 60 a second, so Wait(1.1f) is 66 frames. The game's state lives in statics
 * and PlayerPrefs.txt, so each test, and each pass of a looped test, restarts through Game.Start.
 */
using UnityEngine;
using UnityEngine.Video;
using Xunit;

// One test for each job of the game.
public class JobTests
{
	[Fact]
	public void BootSetsTheScreenAndLoadsTheTitle()
	{
		// Both values are moved away from the expected ones first, so the check below can pass
		// only if the main scene sets them.
		Application.targetFrameRate = 0;
		Screen.SetResolution(100, 100, false);
		Game.Start("main");
		// A scene asked for during a frame is loaded only at that frame's end, so the title cannot
		// be in place before frames have run.
		Player.Frames(2);
		Assert.Equal((60, 960, 640), (Application.targetFrameRate, Screen.width, Screen.height));
		Assert.Equal("title", Player.sceneName);
	}

	[Fact]
	public void TitleFadesInWithItsMusicAndItsButtonsLeadOn()
	{
		Game.Start("title");
		Game.Wait(1);
		Assert.Null(system.FadeInOutObj);
		Assert.Equal("BGM_TITLE(Clone)", Game.Bgm);
		// This point lies outside both title buttons, so it must give no select sound and no scene
		// change.
		Game.Tap(100, 300);
		Game.Wait(1.5f);
		Assert.False(Game.Has("SE_SELECT(Clone)"));
		Assert.Equal("title", Player.sceneName);
		// Button 1 of the title spans x 359 to 599 and y 505 to 555, as RuleTests measures, so
		// 479,530 hits it. The sound is checked with no wait because Tap itself runs the down and
		// up frames.
		Game.Tap(479, 530);
		Assert.True(Game.Has("SE_SELECT(Clone)"));
		Game.Wait(1.5f);
		Assert.Equal("game", Player.sceneName);

		Game.Start("title");
		Game.Wait(1);
		Game.Tap(479, 597);
		Game.Wait(1.5f);
		Assert.Equal("gallery", Player.sceneName);
	}

	[Fact]
	public void StageSelectWaitsForAPictureOrBack()
	{
		Game.Start("game");
		Game.Wait(3);
		Assert.Equal("BGM_STAGE_SEL(Clone)", Game.Bgm);
		Assert.True(DispSelectSc.MenuObj);
		// By the PlayStage formula, stage n sits at x 240 or 720 and y 180 or 380. So 240,380 is
		// stage 3, and the zero-based usStageNo is 2.
		Game.Tap(240, 380);
		Game.Wait(2);
		Assert.Equal(2, Bomber.usStageNo);
		Assert.True(Game.ShowsPart(DispMainSc.StageObj[0], 48) && Game.ShowsPart(DispMainSc.StageObj[1], 55) && Game.ShowsPart(DispMainSc.StageObj[2], 46));

		Game.Start("game");
		Game.Wait(1);
		Game.Tap(850, 558);
		Game.Wait(1);
		Assert.Equal("title", Player.sceneName);
	}

	[Fact]
	public void RoundOpensCellsAndFlagsThem()
	{
		Game.PlayStage(1);
		// Stage 1 opens on 12 rows and 20 columns of 48-pixel cells. 20 × 48 = 960 fills the
		// width, and 64 + 12 × 48 = 640 fills the height below the top band that TapCell adds.
		Assert.Equal((12, 20, 48, 30), (Bomber.iGyo, Bomber.iRetsu, Bomber.iMasuSize, (int)Bomber.usBomberCnt));
		Assert.Equal(30, Game.Cells.Count(Game.Bomb));
		Assert.True(Game.ShowsPart(DispMainSc.StageObj[0], 46) && Game.ShowsPart(DispMainSc.StageObj[2], 46));
		Assert.True(Game.ShowsPart(DispMainSc.LifeObj, 47));
		// The flags-left counter shows 3 and 0, one flag for each of the 30 bombs.
		Assert.True(Game.ShowsDigit(DispMainSc.FlagCntObj[0], 3) && Game.ShowsDigit(DispMainSc.FlagCntObj[1], 0));

		// In bBomberData, 255 is a bomb and any other value is the count of bombs around. In
		// bOpenData, 255 is closed, 0 open and 1 flagged. An open numbered cell is expected to
		// show part number count + 3.
		var numbered = Game.Cells.First(c => !Game.Bomb(c) && Bomber.bBomberData[c.gyo, c.retsu] > 0);
		Game.TapCell(numbered);
		Assert.Equal(0, Bomber.bOpenData[numbered.gyo, numbered.retsu]);
		Assert.True(Game.ShowsPart(DispMainSc.BlockObj[numbered.gyo, numbered.retsu], Bomber.bBomberData[numbered.gyo, numbered.retsu] + 3));
		var empty = Game.Cells.First(c => Bomber.bBomberData[c.gyo, c.retsu] == 0);
		Game.TapCell(empty);
		// Two cells are open after the first two taps, so more than two open cells means the empty
		// cell opened neighbours as well.
		Assert.True(Game.Cells.Count(c => Bomber.bOpenData[c.gyo, c.retsu] == 0) > 2);

		var closed = Game.Cells.First(c => Bomber.bOpenData[c.gyo, c.retsu] == 255);
		// A right tap flags a closed cell, shows part 13 and drops the counter from 30 to 29. A
		// second right tap undoes both.
		Game.TapCell(closed, "Fire2");
		Assert.Equal(1, Bomber.bOpenData[closed.gyo, closed.retsu]);
		Assert.True(Game.ShowsPart(DispMainSc.BlockObj[closed.gyo, closed.retsu], 13));
		Assert.True(Game.ShowsDigit(DispMainSc.FlagCntObj[0], 2) && Game.ShowsDigit(DispMainSc.FlagCntObj[1], 9));
		Game.TapCell(closed, "Fire2");
		Assert.Equal(255, Bomber.bOpenData[closed.gyo, closed.retsu]);
		Assert.True(Game.ShowsDigit(DispMainSc.FlagCntObj[0], 3) && Game.ShowsDigit(DispMainSc.FlagCntObj[1], 0));
	}

	[Fact]
	public void BombsCostLivesThenGameOverOffersRetryOrTitle()
	{
		foreach( bool retry in new[] { true, false } )
		{
			Game.PlayStage(1);
			var bombs = Game.Cells.Where(Game.Bomb).ToList();
			// Two lives at the start: the first bomb leaves 1 and the second leaves 0. The sound
			// and explosion clones are there straight after the tap.
			Game.TapCell(bombs[0]);
			Assert.True(Game.Has("SE_BOMBER(Clone)") && Game.Has("explosionPrefab(Clone)"));
			Assert.Equal(1, Bomber.usLife);
			Game.Wait(1.1f);
			Assert.Equal(1, Bomber.bOpenData[bombs[0].gyo, bombs[0].retsu]);
			Assert.True(Game.ShowsPart(DispMainSc.BlockObj[bombs[0].gyo, bombs[0].retsu], 13));

			Game.TapCell(bombs[1]);
			Assert.Equal(0, Bomber.usLife);
			Game.Wait(1.1f);
			// After game over, the comment is up at 1.1 s, but the continue choice appears only
			// after a further 4.8 s.
			Assert.True(DispMainSc.CommentObj);
			Assert.Null(DispMainSc.ContinueObj);
			Game.Wait(4.8f);
			GameObject tapped = retry ? DispMainSc.ContinueObj : DispMainSc.GoTitleObj;
			GameObject other = retry ? DispMainSc.GoTitleObj : DispMainSc.ContinueObj;
			// The continue choice sits at x 230 and the title choice at 730, both at y 485. Only
			// the tapped one is greyed to 0.5.
			Game.Tap(retry ? 230 : 730, 485);
			Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), Game.Colour(tapped));
			Assert.Equal(1, Game.Colour(other).r);
			Game.Wait(1.5f);
			if( retry )
			{
				// A retry gives back both lives and the play step, with every cell closed again.
				Assert.Equal(2, Bomber.usLife);
				Assert.Equal((ushort)BJOB_STEP.BJOB_PLAY, Bomber.usJobStep);
				Assert.All(Game.Cells, c => Assert.Equal(255, Bomber.bOpenData[c.gyo, c.retsu]));
			}
			else
			{
				Assert.Equal("title", Player.sceneName);
			}
		}
	}

	[Fact]
	public void ClearingEverySubStageSavesProgressAndEndsAtTheTitle()
	{
		// These are the boards of sub-stages 1 to 3. Sub-stage 0 is the 12 by 20 board with 30
		// bombs. 18 rows × 32 pixels plus the 64-pixel band is again 640, and 30 × 32 is 960.
		var boards = new[] { (12, 20, 48, 40), (18, 30, 32, 50), (18, 30, 32, 60) };
		Game.PlayStage(2);
		for( int sub = 0 ; sub < 4 ; sub++ )
		{
			Assert.Equal(sub == 0 ? (12, 20, 48, 30) : boards[sub - 1], (Bomber.iGyo, Bomber.iRetsu, Bomber.iMasuSize, (int)Bomber.usBomberCnt));
			// Only the last sub-stage plays a video. For stage 2 it is the clip named Video_Clip1.
			Assert.Equal(sub == 3 ? "Video_Clip1" : null, DispMainSc.VideoObj?.GetComponent<VideoPlayer>().clip.name);
			// The board is cleared by flagging every bomb and opening each safe cell still closed.
			// A cell already opened by an earlier empty cell's region is skipped, so it is not
			// tapped again.
			foreach( var c in Game.Cells.ToList() )
			{
				if( Game.Bomb(c) || Bomber.bOpenData[c.gyo, c.retsu] == 255 )
				{
					Game.TapCell(c, Game.Bomb(c) ? "Fire2" : "Fire1");
				}
			}
			Assert.True(Game.Has("SE_CLEAR(Clone)"));
			Game.Wait(1.1f);
			// Progress for the stage is saved as the number of sub-stages cleared so far.
			Assert.Equal(sub + 1, PlayerPrefs.GetInt("bStage2"));
			Assert.True(DispMainSc.CommentObj);
			Game.Wait(5);
			Assert.Null(DispMainSc.FrontObj);
			Assert.Null(DispMainSc.BlockObj[0, 0]);
			Assert.True(sub == 3 ? DispMainSc.VideoObj : DispMainSc.BgObj);
			Game.Tap(480, 320);
			Game.Wait(1.5f);
		}
		Assert.Equal("title", Player.sceneName);
	}

	[Fact]
	public void GalleryShowsAnUnlockedPictureAndGoesBack()
	{
		Game.Start("gallery", stage2: 4);
		Game.Wait(1);
		Assert.Equal("BGM_GALLERY(Clone)", Game.Bgm);
		// Start with stage2 4 saves stage1 as 0 too. Thumbnails 5 to 9 are expected at full red;
		// all others are dimmed to 10/255.
		Assert.All(Enumerable.Range(0, 20), i => Assert.Equal(i >= 5 && i <= 9 ? 1 : 10 / 255f, Game.Colour(DispGallerySc.StageObj[i]).r));
		Game.Tap(844, 267);
		Game.Wait(1.5f);
		// Opening a picture stops the music. Closing it with a tap in the middle brings the
		// gallery music back.
		Assert.Null(Game.Bgm);
		VideoPlayer video = DispGallerySc.VideoObj.GetComponent<VideoPlayer>();
		Assert.Equal(("Video_Clip1", 1f), (video.clip.name, video.playbackSpeed));
		Game.Tap(480, 320);
		Game.Wait(1.5f);
		Assert.Null(DispGallerySc.VideoObj);
		Assert.Equal("BGM_GALLERY(Clone)", Game.Bgm);
		Game.Tap(853, 42);
		Game.Wait(1);
		Assert.Equal("title", Player.sceneName);
	}

	[Fact]
	public void TenTapsInARowOnTheLastThumbnailUnlockEverything()
	{
		Game.Start("gallery");
		Game.Wait(1);
		// The tenth tap (i = 9) lands at x 112 and breaks the run. Taps 11 to 19 then make only
		// nine in a row on the last thumbnail, so nothing is unlocked until the next tap.
		for( int i = 0 ; i < 19 ; i++ )
		{
			Game.Tap(i == 9 ? 112 : 844, 517);
		}
		Assert.Equal(0, backup.iStage2);
		Game.Tap(844, 517);
		Assert.True(Game.Has("SE_DATA_KAIHO(Clone)"));
		Assert.Equal(new[] { 4, 4, 4, 4 }, new[] { backup.iStage1, backup.iStage2, backup.iStage3, backup.iStage4 });
		Assert.Equal(4, PlayerPrefs.GetInt("bStage4"));
		Assert.Equal(1, Game.Colour(DispGallerySc.StageObj[9]).r);
	}

	[Fact]
	public void TenTapsOnTheTitleAskToClearTheSaveData()
	{
		foreach( bool yes in new[] { true, false } )
		{
			Game.Start("gallery", 2, 3);
			Game.Wait(1);
			for( int i = 0 ; i < 10 ; i++ )
			{
				// Ten taps at the top middle of the gallery open the clear-data prompt. Its yes
				// answer is at x 449 and its no at 530, both at y 371.
				Game.Tap(480, 47);
			}
			Assert.True(DispGallerySc.ClrObj);
			Game.Tap(yes ? 449 : 530, 371);
			Assert.Equal(yes, Game.Has("SE_DATACLR(Clone)"));
			Game.Wait(1);
			Assert.Null(DispGallerySc.ClrObj);
			Assert.Equal(yes ? 0 : 3, PlayerPrefs.GetInt("bStage2"));
			Assert.Equal(yes ? 0 : 2, backup.iStage1);
			Assert.Equal(yes ? 10 / 255f : 1, Game.Colour(DispGallerySc.StageObj[6]).r);
			Assert.Equal("BGM_GALLERY(Clone)", Game.Bgm);
			Game.Tap(853, 42);
			Game.Wait(1);
			Assert.Equal("title", Player.sceneName);
			// The player prints any exception a script throws, and Game captures the console, so
			// this checks that no script failed in either pass.
			Assert.DoesNotContain("Exception", Game.Printed);
		}
	}

	[Fact]
	public void SavedProgressIsReadBackOnTheNextStart()
	{
		Game.Start("gallery");
		backup.iStage1 = 1;
		backup.iStage2 = 2;
		backup.iStage3 = 3;
		backup.iStage4 = 4;
		backup.GameDataSave();
		// The values in memory are zeroed after saving, so the reload can match only by reading
		// PlayerPrefs.txt back.
		backup.iStage1 = backup.iStage2 = backup.iStage3 = backup.iStage4 = 0;
		Player.Load("gallery");
		Game.Wait(0.1f);
		Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { backup.iStage1, backup.iStage2, backup.iStage3, backup.iStage4 });
	}

	[Fact]
	public void MusicFadesOutWhenTheStageSelectIsLeft()
	{
		Game.Start("game");
		Game.Wait(1);
		GameObject bgm = GameSound.NowBgmPrefab;
		// By the PlayStage formula, 240,180 is stage 1. Six frames later the music is mid-fade,
		// half a second after that its object is destroyed and so false as a bool, and the main
		// music follows.
		Game.Tap(240, 180);
		Game.Wait(0.1f);
		Assert.InRange(bgm.GetComponent<AudioSource>().volume, 0.01f, 0.99f);
		Game.Wait(0.5f);
		Assert.False(bgm);
		Game.Wait(1.5f);
		Assert.Equal("BGM_MAIN(Clone)", Game.Bgm);
	}
}
