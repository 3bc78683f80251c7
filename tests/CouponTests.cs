/*
 * Plays whole games through Play and checks the promo codes handed out when a game ends. A high
 * score (720 here) takes a CP100- code, a 500-or-better score takes a CP50- code, and each code
 * lands both in a label and in PlayerPrefs under YHQcode_<value>_<n>. Each test starts on a fresh
 * device, so saved codes never carry over from one test to the next. The server's pools are
 * drained through DordarioService to reach the fallback cases.
 */
using UnityEngine;
using Xunit;

public class CouponTests
{
	/// <summary>
	/// True when the named panel is listed at the origin in a fresh screen dump, which is how these
	/// tests tell that a panel is open.
	/// </summary>
	static bool Shown (string panel)
	{
		return System.Array.IndexOf (Play.AtOrigin (Play.Run ("screen")), panel) >= 0;
	}

	/// <summary>
	/// Asks for codes of the given value until an empty one comes back; the loop has no limit, so
	/// it only ends once GetPromoCode returns an empty string.
	/// </summary>
	static void Exhaust (string value)
	{
		while (new DordarioService ().GetPromoCode (value).Length > 0) {
		}
	}

	[Fact]
	public void AHighScoreShowsAndSavesA100CodeAndTheCouponPanelOpensTheStore ()
	{
		Play.StartGame ();
		Play.EndGame (720);
		Assert.StartsWith ("CP100-", Play.Label ("UIGameManager.mCodeLabel"));
		// The shown code and the saved one must match, and the first 100 code goes under the key
		// ending _100_1.
		Assert.Equal (Play.Label ("UIGameManager.mCodeLabel"), PlayerPrefs.GetString ("YHQcode_100_1"));
		Assert.Equal ("100code", Play.Get<UIGameManager> ().mUIYouHuiQuanBG.spriteName);
		Assert.Equal ("您的分数：720", Play.Label ("UIGameManager.mYouHuiTips"));
		Assert.True (Shown ("UIGameManager.mUIYouHuiTips"));
		Play.Run ("click UIGameManager.mBtnYouhuiquan");
		Assert.True (Shown ("UIGameManager.mUIYouHuiQuan"));
		// The store link is checked through the OpenURL line that the click prints.
		Assert.Contains ("OpenURL http://www.store.example/product/s1490.html", Play.Run ("click UIGameManager.mBtngoURL"));
		Play.Run ("click UIGameManager.mBtnYouhuiquanBack");
		Assert.False (Shown ("UIGameManager.mUIYouHuiQuan"));
	}

	[Fact]
	public void HighScoresTakeTwo100CodesThenA50CodeThenShowTheGoodPanel ()
	{
		Play.StartGame ();
		// Three games at 720 fill the keys in this order: two 100 codes, then a 50 code, so a
		// third 100 code is never taken.
		foreach (string key in new[] { "YHQcode_100_1", "YHQcode_100_2", "YHQcode_50_1" }) {
			Play.EndGame (720);
			Assert.Equal (Play.Label ("UIGameManager.mCodeLabel"), PlayerPrefs.GetString (key));
			// The tips' Back closes the tips only, in every game.
			Play.Run ("click UIGameManager.mBtnYouhuiBack");
			Assert.True (GlobalManager.isOver);
			Play.Run ("click UIGameManager.mBtnAgain");
		}
		Assert.Equal ("50code", Play.Get<UIGameManager> ().mUIYouHuiQuanBG.spriteName);
		// With both 100 codes and the 50 code saved, a fourth high score gets no code, and the
		// good panel shows instead of the tips.
		Play.EndGame (720);
		Assert.True (Shown ("UIGameManager.mGoodUI"));
		Assert.False (Shown ("UIGameManager.mUIYouHuiTips"));
		Play.Run ("click UIGameManager.mMakeSure");
		Assert.False (Shown ("UIGameManager.mGoodUI"));
	}

	[Fact]
	public void From500A50CodeOncePerDeviceAndBelowNothing ()
	{
		Play.StartGame ();
		// 499 is one short of the 50-code mark, so no tips appear.
		Play.EndGame (499);
		Assert.False (Shown ("UIGameManager.mUIYouHuiTips"));
		Play.Run ("click UIGameManager.mBtnAgain");
		Play.EndGame (500);
		Assert.StartsWith ("CP50-", PlayerPrefs.GetString ("YHQcode_50_1"));
		Assert.False (PlayerPrefs.HasKey ("YHQcode_100_1"));
		Play.Run ("click UIGameManager.mBtnAgain");
		// 699 would earn a 50 code, but this device already holds one, so only the good panel
		// shows.
		Play.EndGame (699);
		Assert.True (Shown ("UIGameManager.mGoodUI"));
	}

	[Fact]
	public void WhenTheServerHasNo100CodesA50CodeIsTakenAndWithNoneNothingIsShown ()
	{
		Play.StartGame ();
		// With the 100 pool empty, a 720 score falls back to a 50 code under YHQcode_50_1.
		Exhaust ("100");
		Play.EndGame (720);
		Assert.False (PlayerPrefs.HasKey ("YHQcode_100_1"));
		Assert.Equal (Play.Label ("UIGameManager.mCodeLabel"), PlayerPrefs.GetString ("YHQcode_50_1"));

		Play.StartGame ();
		Exhaust ("100");
		// With both pools drained, the game ends with neither the tips nor the good panel.
		Exhaust ("50");
		Play.EndGame (720);
		Assert.False (PlayerPrefs.HasKey ("YHQcode_50_1"));
		Assert.False (Shown ("UIGameManager.mUIYouHuiTips"));
		Assert.False (Shown ("UIGameManager.mGoodUI"));
	}

	[Fact]
	public void TheCouponIconShowsTheSavedCodesInPlaceOfTheirPlaceholders ()
	{
		Play.StartGame ();
		// Fills all three saved codes: the two 720 scores give the two 100 codes and 550 gives the
		// 50 code; the final 300 game earns nothing and only leads back to the menu.
		foreach (int score in new[] { 720, 720, 550 }) {
			Play.EndGame (score);
			Play.Run ("click UIGameManager.mBtnAgain");
		}
		Play.EndGame (300);
		Play.Run ("click UIGameManager.mBtnBack", "click GameManager.mUISureBtn", "click GameManager.mBtnYHQicon");
		GameManager game = Play.Get<GameManager> ();
		Assert.True (Shown ("GameManager.mUIYouHuiQuan"));
		Assert.Equal (PlayerPrefs.GetString ("YHQcode_100_1"), game.m100CodeLabel1.text);
		Assert.Equal (PlayerPrefs.GetString ("YHQcode_100_2"), game.m100CodeLabel2.text);
		Assert.Equal (PlayerPrefs.GetString ("YHQcode_50_1"), game.m50CodeLabel1.text);
		// With all three codes saved, only myD is active among the four.
		Assert.Equal (new[] { false, false, false, true }, new[] { game.myA.activeSelf, game.myB.activeSelf, game.myC.activeSelf, game.myD.activeSelf });
		Play.Run ("click GameManager.mBtnNext");
		// Next slides mMoveUI to x = -1150, and Last brings it back to -280, which is 870 units to
		// the right.
		Assert.Equal (-1150, game.mMoveUI.transform.localPosition.x);
		Play.Run ("click GameManager.mBtnLast");
		Assert.Equal (-280, game.mMoveUI.transform.localPosition.x);
		Assert.Contains ("OpenURL http://www.store.example/product/s1490.html", Play.Run ("click GameManager.mBtnGoUrl"));
		Play.Run ("click GameManager.mBtnYouHuiQuanKnow");
		Assert.False (Shown ("GameManager.mUIYouHuiQuan"));
	}
}
