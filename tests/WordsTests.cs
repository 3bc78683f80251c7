/*
 * Checks a falling-word round: an idiom shown in the first four slots, and one wave of four
 * characters in separate lanes that includes a right character and a mixed-in wrong one, all gone
 * 5 s later. It also checks ReadText's lookups on the saying table, which give an empty string for
 * any cell outside it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class WordsTests
{
	[Fact]
	public void ARoundShowsAnIdiomAndDropsFourCharactersInDistinctLanesUntilTheGround ()
	{
		Play.StartGame ();
		WordsManager words = Play.Get<WordsManager> ();
		string tips = string.Concat (words.mTips.Take (4).Select (l => l.text));
		// Row 0 is a header, so it is skipped before the tips are matched against column 1.
		string[] idioms = File.ReadAllLines (Path.Combine (AppContext.BaseDirectory, "Resources", "idioms.txt")).Skip (1).ToArray ();
		Assert.Contains (idioms, row => row.Split (',') [1].StartsWith (tips));

		Play.Run ("wait 1.2");
		ShowWords[] wave = UnityEngine.Object.FindObjectsOfType<ShowWords> ();
		Assert.Equal (4, wave.Length);
		Assert.Equal (4, wave.Select (w => w.transform.position.x).Distinct ().Count ());
		Play.Run ("wait 0.6");
		Assert.Contains (wave, w => w.isRight && words.showWords.Contains (w.StrValue));
		Assert.Contains (wave, w => w.isMix && w.StrValue.Length == 1 && !words.showWords.Contains (w.StrValue));
		Assert.Contains ("\"" + wave [0].StrValue + "\"", Play.Run ("screen"));

		Play.Run ("wait 5");
		Assert.Empty (UnityEngine.Object.FindObjectsOfType<ShowWords> ().Intersect (wave));
	}

	[Fact]
	public void ReadTextFindsCellsByRowAndColumnAndByIdAndName ()
	{
		EngineLoop.Reset ();
		ReadText text = new ReadText ();
		text.ReadXieHouYu ();
		Assert.Equal ("next", text.GetDataByRowAndCol (0, 2));
		Assert.Equal ("有苦难言", text.GetDataByIdAndName (1, "next"));
		Assert.Equal (text.GetDataByRowAndCol (20, 1), text.GetDataByIdAndName (20, "last"));
		// A cell past the last column or the last row, id 21, or an unknown name each give an
		// empty string; here the ids run to 20.
		Assert.Equal ("", text.GetDataByRowAndCol (0, 3));
		Assert.Equal ("", text.GetDataByRowAndCol (99, 0));
		Assert.Equal ("", text.GetDataByIdAndName (21, "last"));
		Assert.Equal ("", text.GetDataByIdAndName (1, "missing"));
	}
}
