/*
 * Runs one engine frame on a lone GetRandomNumbers and parses the numbers it logs. They must be
 * ten distinct ascending values from 1 to 29, with MaxNum 30 left out, and the private mNum must
 * keep them.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RandomNumbersTests
{
	[Fact]
	public void AtStartLogsTenDistinctAscendingNumbersAndKeepsWordsNum ()
	{
		EngineLoop.Reset ();
		GetRandomNumbers numbers = new GameObject ("numbers").AddComponent<GetRandomNumbers> ();
		numbers.WordsNum = 10;
		numbers.MaxNum = 30;
		int[] logged = Play.Printed (EngineLoop.Frame).Split ('\n', System.StringSplitOptions.RemoveEmptyEntries).Select (int.Parse).ToArray ();
		Assert.Equal (10, logged.Length);
		Assert.Equal (logged.Distinct ().OrderBy (n => n), logged);
		Assert.All (logged, n => Assert.InRange (n, 1, 29));
		int[] kept = (int[])typeof(GetRandomNumbers).GetField ("mNum", BindingFlags.Instance | BindingFlags.NonPublic).GetValue (numbers);
		Assert.Equal (10, kept.Distinct ().Count (n => n >= 1 && n <= 29));
	}
}
