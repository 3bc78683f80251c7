// Test helpers: a new device, console capture, and the scene run through the example's commands.
using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public static class Play
{
	// A device that has never run the game: an empty persistent-data folder.
	public static string NewDevice ()
	{
		string dir = Path.Combine (Path.GetTempPath (), "wordgame-tests", Guid.NewGuid ().ToString ("N"));
		Environment.SetEnvironmentVariable ("PERSISTENT_DATA_PATH", dir);
		return dir;
	}

	public static string Launch ()
	{
		return Printed (() => Scene.Build (2048, 1536));
	}

	// Runs the example's commands; what they printed.
	public static string Run (params string[] commands)
	{
		return Printed (() => {
			foreach (string command in commands)
				Scene.Do (command);
		});
	}

	// A new device's first game, started from the menu past the nickname, tips and tutorial.
	public static void StartGame ()
	{
		NewDevice ();
		Launch ();
		Run ("click GameManager.mBtnNickLater", "click GameManager.mBtn", "click GameManager.mBtnKnown", "click GameManager.mBtnTouch");
	}

	// The names of the panels at the origin in a screen dump.
	public static string[] AtOrigin (string screen)
	{
		string line = screen.Split ('\n').Last (l => l.StartsWith ("at the origin:"));
		return line.Substring ("at the origin:".Length).Split (',').Select (n => n.Trim ()).Where (n => n.Length > 0).ToArray ();
	}

	public static T Get<T> ()
	{
		return Scene.Camera.GetComponent<T> ();
	}

	// What the action printed.
	public static string Printed (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter ();
		Console.SetOut (printed);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return printed.ToString ();
	}
}
