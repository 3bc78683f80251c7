// The program's start: builds the scene (screen size 2048 x 1536, or WIDTH HEIGHT as arguments)
// and runs the typed commands from standard input, one a line, until the input ends, quit, or the
// game quits. See README.md for the commands.
using System;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		Console.OutputEncoding = Console.InputEncoding = Encoding.UTF8;
		Scene.Build (args.Length == 2 ? int.Parse (args [0]) : 2048, args.Length == 2 ? int.Parse (args [1]) : 1536);
		string line;
		while ((line = Console.ReadLine ()) != null && Scene.Do (line)) {
		}
		PlayerPrefs.Save ();
	}
}
