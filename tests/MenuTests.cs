using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void NicknameIsAskedAtFirstLaunchSavedAndNotAskedAgain ()
	{
		Play.NewDevice ();
		Assert.Contains ("is first", Play.Launch ());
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
		Assert.Contains ("GameManager.mUINewYinDao 1", Play.Run ("click GameManager.mBtnKnown", "screen"));
		Assert.False (GlobalManager.isStart);
		Assert.Contains ("start game", Play.Run ("click GameManager.mBtnTouch"));
		Assert.True (GlobalManager.isStart);
		Assert.Contains ("label WordsManager.mTips[3]", Play.Run ("screen"));

		Play.Run ("key Escape", "click GameManager.mBtn", "wait 1", "click GameManager.mBtnKnown");
		Assert.True (GlobalManager.isStart);
		Assert.Contains ("GameManager.mUINewYinDao 0", Play.Run ("screen"));
	}
}
