/*
 * Checks the player sprite. Dragging moves it only along x, only during a game, and only between
 * margins inside the screen edges, while its Animator flag shows the direction. Catching falling
 * characters changes the score, the sounds and the answer slots.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests
{
	static float PlayerX { get { return Scene.Player.transform.position.x; } }

	/// <summary>
	/// Steps through 0.03 s waits until the Animator reports IsRight or the time given runs out.
	/// </summary>
	static bool WalksRightWithin (float seconds)
	{
		for (float t = 0; t < seconds; t += EngineLoop.Step) {
			Play.Run ("wait 0.03");
			if (Scene.Player.GetComponent<Animator> ().GetBool ("IsRight"))
				return true;
		}
		return false;
	}

	[Fact]
	public void DraggedPlayerFollowsThePointerAlongXInsideTheEdgesOnlyDuringAGame ()
	{
		Play.NewDevice ();
		Play.Launch ();
		// Before a game starts, the same drag leaves the player at x = 0.
		Play.Run ("click GameManager.mBtnNickLater", "press 1024 184", "move 1535 600", "wait 0.2", "release");
		Assert.Equal (0, PlayerX);

		Play.Run ("click GameManager.mBtn", "click GameManager.mBtnKnown", "click GameManager.mBtnTouch");
		Play.Run ("press 1024 184", "move 1535 600");
		// Pointer x 1535 maps to world x 3.33 while y stays at -3.8, so the pointer's y is
		// ignored.
		Assert.Equal (3.33f, PlayerX, 0.01f);
		Assert.Equal (-3.8f, Scene.Player.transform.position.y, 0.001f);
		Assert.True (WalksRightWithin (0.5f));
		Play.Run ("move 2048 184", "wait 0.5");
		// Past either edge, the player stops 1.35 units inside the camera's left or right edge.
		Assert.Equal (-Camera.main.ViewportToWorldPoint (Vector3.zero).x - 1.35f, PlayerX, 0.001f);
		Play.Run ("move 0 184");
		Assert.Equal (Camera.main.ViewportToWorldPoint (Vector3.zero).x + 1.35f, PlayerX, 0.001f);
		Assert.False (WalksRightWithin (0.5f));
		// After release, moving the pointer no longer moves the player.
		Play.Run ("release", "move 1024 184", "wait 0.1");
		Assert.Equal (Camera.main.ViewportToWorldPoint (Vector3.zero).x + 1.35f, PlayerX, 0.001f);
	}

	[Fact]
	public void CatchingANeededCharacterFillsItsSlotAndScoresAndAWrongOneTakesOff ()
	{
		Play.StartGame ();
		WordsManager words = Play.Get<WordsManager> ();
		ShowWords word;
		string printed = Play.Catch (w => Array.IndexOf (words.showWords, w.StrValue) >= 0, out word);
		UILabel slot = words.mTips [Array.IndexOf (words.showWords, word.StrValue)];
		Assert.Equal (word.StrValue, slot.text);
		// A filled slot's red channel is 0, the same mark StageTests uses to skip filled slots.
		Assert.Equal (0f, slot.color.r);
		// A right character adds 20 to the starting 100; the wrong one caught below takes 5 off,
		// giving 115.
		Assert.Equal ("120", Play.Get<GameManager> ().mScore.text);
		Assert.Contains ("PlayOneShot SoundManager.mPickAudio", printed);
		Assert.Contains ("drawn \"+20\"", Play.Run ("screen"));

		printed = Play.Catch (w => !words.showWords.Contains (w.StrValue), out word);
		Assert.Equal ("115", Play.Get<GameManager> ().mScore.text);
		Assert.Contains ("PlayOneShot SoundManager.mDownAudio", printed);
		Assert.Contains ("drawn \"-5\"", Play.Run ("screen"));
	}
}
