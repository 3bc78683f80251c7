// Test helpers: a new device, console capture, and the scene run through the example's commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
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

	public static string Launch (int width = 2048, int height = 1536)
	{
		return Printed (() => Scene.Build (width, height));
	}

	// Runs the example's commands; what they printed.
	public static string Run (params string[] commands)
	{
		return Printed (() => {
			foreach (string command in commands)
				Scene.Do (command);
		});
	}

	// A new device's first game, started from the menu past the nickname, tips and tutorial; the
	// device's persistent-data folder.
	public static string StartGame ()
	{
		string device = NewDevice ();
		Launch ();
		Run ("click GameManager.mBtnNickLater", "click GameManager.mBtn", "click GameManager.mBtnKnown", "click GameManager.mBtnTouch");
		return device;
	}

	// A player who has scored score when the time runs out; what the end of the game printed.
	public static string EndGame (int score)
	{
		Get<GameManager> ().CurrScore = score;
		Get<TimeManager> ().mTimer = 0.05f;
		return Run ("wait 3");
	}

	// Drags the player under the first falling word that wanted picks and with no other word below
	// it in its lane, and holds it there until the word is gone, or the game is over; what was
	// printed meanwhile. everyFrame, if given, runs after each frame.
	public static string Catch (Func<ShowWords, bool> wanted, out ShowWords caught, Action everyFrame = null)
	{
		Func<string, string> run = command => {
			string output = Run (command);
			if (everyFrame != null)
				everyFrame ();
			return output;
		};
		StringWriter printed = new StringWriter ();
		for (int wait = 0; wait < 3000 && !GlobalManager.isOver; wait++) {
			ShowWords[] falling = UnityEngine.Object.FindObjectsOfType<ShowWords> ();
			caught = falling.FirstOrDefault (w => w.StrValue.Length > 0 && w.transform.position.y > -2 && wanted (w)
				&& !falling.Any (o => o != w && Math.Abs (o.transform.position.x - w.transform.position.x) < 1
					&& o.transform.position.y < w.transform.position.y && o.transform.position.y > -4.5f));
			if (caught != null) {
				Vector3 player = Camera.main.WorldToScreenPoint (Scene.Player.transform.position);
				Vector3 target = Camera.main.WorldToScreenPoint (caught.transform.position);
				printed.Write (run (FormattableString.Invariant ($"press {player.x} {player.y}")) + run (FormattableString.Invariant ($"move {target.x} {player.y}")));
				for (int i = 0; i < 300 && UnityEngine.Object.FindObjectsOfType<ShowWords> ().Contains (caught); i++)
					printed.Write (run ("wait 0.03"));
				printed.Write (run ("release"));
				return printed.ToString ();
			}
			printed.Write (run ("wait 0.03"));
		}
		if (!GlobalManager.isOver)
			throw new Exception ("no such word fell");
		caught = null;
		return printed.ToString ();
	}

	// The names of the panels at the origin in a screen dump.
	public static string[] AtOrigin (string screen)
	{
		string line = screen.Split ('\n').Last (l => l.StartsWith ("at the origin:"));
		return line.Substring ("at the origin:".Length).Split (',').Select (n => n.Trim ()).Where (n => n.Length > 0).ToArray ();
	}

	public static string Label (string name)
	{
		return GameObject.Find (name).GetComponent<UILabel> ().text;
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
