// Test helpers: a new device, console capture, and the scene run through the example's commands.
using System;
using System.IO;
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
