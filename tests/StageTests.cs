/*
 * Plays a whole game by catching only needed characters. It records each stage change and logo
 * change to check the order: idiom rounds, then riddles, sayings and poems, each with its logo.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests
{
	[Fact]
	public void IdiomRoundsThenRiddlesSayingsAndPoemsEachWithItsTitleLogoAndTimeThenTheEnd ()
	{
		Play.StartGame ();
		WordsManager words = Play.Get<WordsManager> ();
		TimeManager time = Play.Get<TimeManager> ();
		// A timer of 1000 with thresholds from 1002 to 1004 keeps the run short. For levels 2 to 4
		// the timer must then lie between 999 + level and 1000 + level, for example 1003 to 1004
		// on level 4.
		time.mTimer = 1000;
		time.TimeLevelFourth = 1004;
		time.TimeLevelTwo = 1002;
		time.TimeLevelThree = 1003;
		string[] riddles = File.ReadAllLines (Path.Combine (AppContext.BaseDirectory, "Resources", "MiMianChengYu.txt"));
		string[] sayings = File.ReadAllLines (Path.Combine (AppContext.BaseDirectory, "Resources", "XieHouYu.txt"));
		string[] poems = File.ReadAllLines (Path.Combine (AppContext.BaseDirectory, "Resources", "ShiCi.txt"));
		string stages = "", logos = "";
		Action observe = () => {
			string logo = Play.Get<UIGameManager> ().mUIlogoOther.spriteName;
			if (!GlobalManager.isOver && !logos.EndsWith (logo + ";"))
				logos += logo + ";";
			string stage = GlobalManager.GameLevel + " " + words.myHideWords;
			if (GlobalManager.isOver || stages.EndsWith (stage + ";"))
				return;
			stages += stage + ";";
			// The prompt is read from mXieTips5 while mXieHouYu is fully visible, otherwise from
			// mXieTips4; the matching resource row must end with ,prompt,answer.
			string prompt = string.Concat ((words.mXieHouYu.alpha == 1 ? words.mXieTips5 : words.mXieTips4).Select (l => l.text));
			string answer = string.Concat (words.showWords);
			if (GlobalManager.GameLevel == 1)
				Assert.Equal ((int)words.myHideWords, words.mTips.Count (l => l.text == "?"));
			else {
				Assert.Contains (GlobalManager.GameLevel == 4 ? riddles : GlobalManager.GameLevel == 2 ? sayings : poems, row => row.EndsWith ("," + prompt + "," + answer));
				Assert.InRange (time.mTimer, 999 + GlobalManager.GameLevel, 1000 + GlobalManager.GameLevel);
			}
		};
		ShowWords caught;
		while (!GlobalManager.isOver)
			Play.Catch (w => Enumerable.Range (0, 5).Any (i => i < words.showWords.Length && words.showWords [i] == w.StrValue && words.mTips [i].color.r != 0),
				out caught, observe);
		Assert.Equal ("1 None;1 hideOne;1 hideTwo;4 None;2 None;3 None;", stages);
		Assert.Equal ("ChengYuJieZi;ChengYuTianKong;logo2;DaXieHouYu;CaiShiJu;", logos);
	}
}
