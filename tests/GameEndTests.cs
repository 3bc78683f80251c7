/*
 * Checks what happens when a game's time runs out: the countdown, the game-over panel with its
 * rank, counted-up score and title, the play count kept per device, and the Again, Back and Share
 * buttons. Most tests end their games through Play.EndGame, which sets the score and almost no
 * time left. The first test instead lets the clock run down.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameEndTests
{
	[Fact]
	public void AtZeroTheGameEndsWithTheRankAndTheScoreCountedUpAndTheTitle ()
	{
		Play.StartGame ();
		Play.Run ("wait 2");
		// After 2 seconds the countdown label reads 147.
		Assert.Equal ("147", Play.Label ("TimeManager.mtext"));
		Play.Get<GameManager> ().CurrScore = 720;
		// Most of the remaining time passes in one wait; the loop then steps 0.03 s until the game
		// reports over, so the test does not depend on the exact fraction left.
		Play.Run ("wait 147.5");
		while (!GlobalManager.isOver)
			Play.Run ("wait 0.03");
		Assert.Equal ("0", Play.Label ("TimeManager.mtext"));
		Assert.Equal ("1", Play.Label ("UIGameManager.mFinalRange"));
		// TotalNumbers counts finished games on this device; one game so far.
		Assert.Equal (1, PlayerPrefs.GetInt ("TotalNumbers"));
		Play.Run ("wait 0.1");
		// 0.1 s into the end screen the score is still counting up in steps of 50, so it shows a
		// multiple of 50 below 720; 2 s later it has reached 720.
		int shown = int.Parse (Play.Label ("UIGameManager.mFinalScore"));
		Assert.True (shown < 720 && shown % 50 == 0);
		Play.Run ("wait 2");
		Assert.Equal ("720", Play.Label ("UIGameManager.mFinalScore"));
		Assert.Equal ("博古通今", Play.Label ("UIGameManager.mChengHaoBig"));
		Assert.Contains ("GameManager.mUIover", Play.AtOrigin (Play.Run ("screen")));
	}

	[Fact]
	public void TheRankCountsEveryPlayAndTiesShareTheBetterRank ()
	{
		Play.StartGame ();
		// Each pair is a score and its expected rank among all plays so far. The second 200 ties
		// the first and shares rank 2, and 100 then ranks 4, not 3, because three earlier plays
		// beat it.
		foreach (int[] play in new[] { new[] { 300, 1 }, new[] { 200, 2 }, new[] { 200, 2 }, new[] { 100, 4 }, new[] { 400, 1 } }) {
			Play.EndGame (play [0]);
			Assert.Equal (play [1].ToString (), Play.Label ("UIGameManager.mFinalRange"));
			Play.Run ("click UIGameManager.mBtnAgain");
		}
	}

	[Fact]
	public void TheTitleFollowsTheScoreAt700And500 ()
	{
		Play.StartGame ();
		foreach (int score in new[] { 700, 699, 500, 499 }) {
			Play.EndGame (score);
			// The title bands are 700 and up, 500 to 699, and below 500; each score sits on a band
			// edge.
			Assert.Equal (score >= 700 ? "博古通今" : score >= 500 ? "饱读诗书" : "文房新宝", Play.Label ("UIGameManager.mChengHaoBig"));
			// These five clicks lead from the end screen back through the menu into the next game.
			// No tutorial click is needed, since only the first game shows the tutorial.
			Play.Run ("click UIGameManager.mBtnBack", "click UIGameManager.mBtnBack", "click GameManager.mUISureBtn",
				"click GameManager.mBtn", "click GameManager.mBtnKnown");
		}
	}

	[Fact]
	public void AgainStartsAFreshGameAndBackShowsTheAboutPanelOverTheMenu ()
	{
		Play.StartGame ();
		Play.EndGame (300);
		Play.Run ("click UIGameManager.mBtnAgain");
		Assert.True (GlobalManager.isStart);
		// A fresh game's score label starts at 100.
		Assert.Equal ("100", Play.Label ("GameManager.mScore"));
		string screen = Play.Run ("screen");
		Assert.DoesNotContain ("GameManager.mUIover", Play.AtOrigin (screen));
		// After Again, the dump must list m4 as active and m5 as inactive.
		Assert.Contains ("UIGameManager.m4 1, UIGameManager.m5 0", screen);

		Play.EndGame (300);
		string[] shown = Play.AtOrigin (Play.Run ("click UIGameManager.mBtnBack", "screen"));
		Assert.Contains ("GameManager.mUIAbout", shown);
		Assert.Contains ("GameManager.mBtnStart", shown);
		Assert.DoesNotContain ("GameManager.mUIAbout", Play.AtOrigin (Play.Run ("click GameManager.mUISureBtn", "screen")));
	}

	[Fact]
	public void ShareTakesAScreenshotAndSendsItToEachPlatformThenAgainOrBack ()
	{
		string device = Play.StartGame ();
		Play.EndGame (300);
		// Button suffixes in click order; shares.txt must later name the share platforms in the
		// same order.
		string[] platforms = { "Sina", "WeiXin", "WeiXinPengYou", "QQ", "RenRen" };
		foreach (string platform in platforms) {
			Assert.Contains ("UIGameManager.mShareUI", Play.AtOrigin (Play.Run ("click UIGameManager.mBtnShare", "wait 1", "screen")));
			Assert.True (File.Exists (Path.Combine (device, "DORDARIO.png")));
			Play.Run ("click UIGameManager.mBtn" + platform);
			Assert.DoesNotContain ("UIGameManager.mShareUI", Play.AtOrigin (Play.Run ("screen")));
			Assert.EndsWith ("ok", Play.Label ("UIGameManager.aaaa"));
			Assert.Contains ("\"image\":\"" + device + "/DORDARIO.png\"", Play.Label ("UIGameManager.aaaa"));
		}
		// After splitting on double quotes, element 3 is the text inside the second quoted string
		// of each line, which is the platform the share went to.
		Assert.Equal (new[] { "SinaWeibo", "WeChatTimeline", "WeChatSession", "QQ", "Renren" },
			File.ReadAllLines (Path.Combine (device, "shares.txt")).Select (l => l.Split ('"') [3]));

		Play.Run ("click UIGameManager.mBtnShare", "wait 1", "click UIGameManager.mBtnShareBack");
		Assert.DoesNotContain ("UIGameManager.mShareUI", Play.AtOrigin (Play.Run ("screen")));
		// Again from the share panel starts a new game straight away.
		Play.Run ("click UIGameManager.mBtnShare", "wait 1", "click UIGameManager.mBtnShareAgain");
		Assert.True (GlobalManager.isStart);
	}

	[Fact]
	public void AShareWithoutTheScreenshotFailsIntoItsLabel ()
	{
		string device = Play.StartGame ();
		Play.EndGame (300);
		Play.Run ("click UIGameManager.mBtnShare", "wait 1");
		// Deleting the screenshot after it was taken makes the next share fail, with the missing
		// path written to bbbb while aaaa stays empty.
		File.Delete (Path.Combine (device, "DORDARIO.png"));
		Play.Run ("click UIGameManager.mBtnQQ");
		Assert.Equal ("fail! error code = 2; error msg = no image at " + device + "/DORDARIO.png", Play.Label ("UIGameManager.bbbb"));
		Assert.Equal ("", Play.Label ("UIGameManager.aaaa"));
	}
}
