/*
 * Walks the menu flow on fresh devices: the nickname prompt at first launch, the tips and the
 * one-time tutorial before a game, pause, settings, the Escape key in each state, the GameShare
 * buttons and the background scale for several screen sizes. Play.Launch rebuilds the scene on the
 * same device, so a second launch sees what the first one saved. That is how the nickname tests
 * tell a saved name from an unsaved one.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void NicknameIsAskedAtFirstLaunchSavedAndNotAskedAgain ()
	{
		Play.NewDevice ();
		Assert.Contains ("is first", Play.Launch ());
		// The nickname panel is checked after a 2-second wait.
		Assert.Contains ("GameManager.mUINickName", Play.AtOrigin (Play.Run ("wait 2", "screen")));
		Play.Run ("type GameManager.mUIPutName 小明", "click GameManager.mBtnNickSure");
		Assert.DoesNotContain ("GameManager.mUINickName", Play.AtOrigin (Play.Run ("wait 2", "screen")));

		Assert.Contains ("isn't first 小明", Play.Launch ());
		Assert.DoesNotContain ("GameManager.mUINickName", Play.AtOrigin (Play.Run ("wait 2", "screen")));
	}

	[Fact]
	public void LaterClosesTheNicknamePanelUnsavedAndItIsAskedAgain ()
	{
		Play.NewDevice ();
		Play.Launch ();
		// A typed name is dropped when Later is pressed, so the next launch still reports a first
		// run.
		Play.Run ("wait 2", "type GameManager.mUIPutName 小明", "click GameManager.mBtnNickLater");
		Assert.DoesNotContain ("GameManager.mUINickName", Play.AtOrigin (Play.Run ("wait 2", "screen")));
		Assert.Contains ("is first", Play.Launch ());
	}

	[Fact]
	public void StartShowsTipsThenTheTutorialOnTheFirstGameOnly ()
	{
		Play.NewDevice ();
		Play.Launch ();
		Play.Run ("click GameManager.mBtnNickLater");
		Assert.Contains ("GameManager.mUIWenXinTiShi", Play.AtOrigin (Play.Run ("click GameManager.mBtn", "wait 1", "screen")));
		// Known shows the tutorial (mUINewYinDao active), but the game only starts on the
		// tutorial's touch.
		Assert.Contains ("GameManager.mUINewYinDao 1", Play.Run ("click GameManager.mBtnKnown", "screen"));
		Assert.False (GlobalManager.isStart);
		Assert.Contains ("start game", Play.Run ("click GameManager.mBtnTouch"));
		Assert.True (GlobalManager.isStart);
		// Once the game has started, the dump lists the label of mTips slot 3.
		Assert.Contains ("label WordsManager.mTips[3]", Play.Run ("screen"));

		// A second game on the same device: Escape returns to the menu, and this time Known starts
		// the game itself, printing start game exactly once and leaving the tutorial inactive.
		string again = Play.Run ("key Escape", "click GameManager.mBtn", "wait 1", "click GameManager.mBtnKnown");
		// Splitting on the phrase gives one more part than there are occurrences.
		Assert.Equal (1, again.Split ("start game").Length - 1);
		Assert.True (GlobalManager.isStart);
		Assert.Contains ("GameManager.mUINewYinDao 0", Play.Run ("screen"));
	}

	[Fact]
	public void PauseStopsPlayContinueResumesAndBackLeavesToTheMenu ()
	{
		Play.StartGame ();
		Play.Run ("wait 2", "click GameManager.mBtnPause");
		Assert.Contains ("GameManager.mUIPause", Play.AtOrigin (Play.Run ("screen")));
		// Tracks one falling word to show that pause freezes both its fall and the countdown
		// label.
		ShowWords word = UnityEngine.Object.FindObjectsOfType<ShowWords> () [0];
		float y = word.transform.position.y;
		string time = Play.Label ("TimeManager.mtext");
		Play.Run ("wait 2");
		Assert.Equal (y, word.transform.position.y);
		Assert.Equal (time, Play.Label ("TimeManager.mtext"));

		Play.Run ("click GameManager.mBtnPauseContinue", "wait 2");
		Assert.True (GlobalManager.isStart);
		Assert.DoesNotContain ("GameManager.mUIPause", Play.AtOrigin (Play.Run ("screen")));
		// Words move down while the game plays, so a lower y means play has resumed.
		Assert.True (word.transform.position.y < y);
		Assert.NotEqual (time, Play.Label ("TimeManager.mtext"));

		Play.Run ("click GameManager.mBtnPause", "click GameManager.mBtnPauseBack");
		string[] shown = Play.AtOrigin (Play.Run ("screen"));
		Assert.Contains ("GameManager.mBtnStart", shown);
		Assert.DoesNotContain ("GameManager.mUIPause", shown);
	}

	[Fact]
	public void SettingsOpenWithTheirLogosAndBackReturnsToTheMenu ()
	{
		Play.NewDevice ();
		Play.Launch ();
		string screen = Play.Run ("click GameManager.mBtnNickLater", "click GameManager.mUISettingBtn", "screen");
		Assert.Contains ("GameManager.mUISettings", Play.AtOrigin (screen));
		// The dump lists each object with its active flag: both logos are 1 in settings and 0
		// after Back.
		Assert.Contains ("GameManager.mUICASIOlogo 1, GameManager.mUI1shilogo 1", screen);
		screen = Play.Run ("click GameManager.mUIBackBtn", "screen");
		Assert.DoesNotContain ("GameManager.mUISettings", Play.AtOrigin (screen));
		Assert.Contains ("GameManager.mUICASIOlogo 0, GameManager.mUI1shilogo 0", screen);
	}

	[Fact]
	public void EscapeLeavesAGameOrAPauseForTheMenuClosesSettingsAndQuitsFromTheMenu ()
	{
		Play.StartGame ();
		Play.Run ("wait 1", "key Escape");
		Assert.False (GlobalManager.isStart);
		Assert.Contains ("GameManager.mBtnStart", Play.AtOrigin (Play.Run ("screen")));

		// From the menu a game starts with Start and Known alone, since the tutorial is past;
		// Escape during a pause also leaves for the menu and clears isPause.
		Play.Run ("click GameManager.mBtn", "click GameManager.mBtnKnown", "wait 1", "click GameManager.mBtnPause", "key Escape");
		Assert.False (GlobalManager.isPause);
		string[] shown = Play.AtOrigin (Play.Run ("screen"));
		Assert.Contains ("GameManager.mBtnStart", shown);
		Assert.DoesNotContain ("GameManager.mUIPause", shown);

		Play.Run ("click GameManager.mUISettingBtn", "key Escape");
		Assert.DoesNotContain ("GameManager.mUISettings", Play.AtOrigin (Play.Run ("screen")));
		// Escape that closes settings must not quit; a further Escape at the menu prints
		// Application.Quit and sets EngineLoop.quit.
		Assert.False (EngineLoop.quit);
		Assert.Contains ("Application.Quit", Play.Run ("key Escape"));
		Assert.True (EngineLoop.quit);
	}

	[Fact]
	public void EscapeClosesTheAboutPanelAndQuitsFromTheGameOverScreen ()
	{
		Play.StartGame ();
		Play.EndGame (300);
		// On the game-over screen, Escape quits at once.
		Assert.Contains ("Application.Quit", Play.Run ("key Escape"));
		Play.StartGame ();
		Play.EndGame (300);
		// With the about panel open, Escape closes it instead of quitting.
		Play.Run ("click UIGameManager.mBtnBack", "key Escape");
		Assert.DoesNotContain ("GameManager.mUIAbout", Play.AtOrigin (Play.Run ("screen")));
		Assert.False (EngineLoop.quit);
	}

	[Fact]
	public void GameShareButtonsLogShareAndSure ()
	{
		Play.NewDevice ();
		Play.Launch ();
		Assert.Contains ("share", Play.Run ("click GameShare.mBtnShare"));
		Assert.Contains ("sure", Play.Run ("click GameShare.mBtnSure"));
	}

	[Fact]
	public void TheBackgroundFitsScreenHeights1536And810 ()
	{
		Play.NewDevice ();
		Play.Launch (2048, 1536);
		// The screen height alone decides the scale. A height of 1536 gives width/1920 (2048/1920
		// ≈ 1.067) and 810 gives 1.175. 768 keeps 1, though it is 4:3 like 1536.
		Assert.Equal (2048f / 1920, GameObject.Find ("Background").transform.localScale.x);
		Play.Launch (1440, 810);
		Assert.Equal (1.175f, GameObject.Find ("Background").transform.localScale.x);
		Play.Launch (1024, 768);
		Assert.Equal (1f, GameObject.Find ("Background").transform.localScale.x);
	}
}
