// Stand-in for Unity's engine (not Unity itself): time, screen, input, logging, saved preferences,
// resources, the application and immediate-mode GUI, as far as the scripts call them. Devices
// (screen capture, browser, quitting) only print what they were asked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return EngineLoop.Step; } }
		public static float smoothDeltaTime { get { return EngineLoop.Step; } }
		public static int frameCount { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }

		public static void SetResolution (int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	// Set by the host through EngineLoop.Press, Move, Release and Key.
	public static class Input
	{
		internal static bool button, pressed;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButton (int button)
		{
			return button == 0 && Input.button;
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keys.Contains (key);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message == null ? "Null" : message.ToString ());
		}
	}

	// Kept as JSON in PlayerPrefs.json in the persistent-data folder.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> prefs;

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, object> Prefs {
			get {
				if (prefs == null)
					prefs = File.Exists (FilePath)
						? JsonConvert.DeserializeObject<Dictionary<string, object>> (File.ReadAllText (FilePath))
						: new Dictionary<string, object> ();
				return prefs;
			}
		}

		public static bool HasKey (string key)
		{
			return Prefs.ContainsKey (key);
		}

		public static string GetString (string key)
		{
			object value;
			return Prefs.TryGetValue (key, out value) && value is string ? (string)value : "";
		}

		public static void SetString (string key, string value)
		{
			Prefs [key] = value;
		}

		public static int GetInt (string key)
		{
			object value;
			return Prefs.TryGetValue (key, out value) && !(value is string) ? Convert.ToInt32 (value) : 0;
		}

		public static void SetInt (string key, int value)
		{
			Prefs [key] = value;
		}

		public static void Save ()
		{
			File.WriteAllText (FilePath, JsonConvert.SerializeObject (Prefs, Formatting.Indented));
		}
	}

	// Prefabs registered by the host, and text (.txt) and PNG files from the Resources folder beside
	// the program, found by their name without the extension, as in Unity.
	public static class Resources
	{
		internal static Dictionary<string, Object> prefabs = new Dictionary<string, Object> ();

		// A registered prefab is an asset and leaves the scene.
		public static void Register (string path, GameObject prefab)
		{
			EngineLoop.objects.Remove (prefab);
			prefabs [path] = prefab;
		}

		public static Object Load (string path)
		{
			Object found;
			if (prefabs.TryGetValue (path, out found))
				return found;
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources");
			foreach (string file in new[] { path + ".txt", path + ".png" }) {
				string full = Path.Combine (folder, file);
				if (!File.Exists (full))
					continue;
				if (full.EndsWith (".png"))
					return new Texture2D { name = path, png = File.ReadAllBytes (full) };
				if (full.EndsWith (".txt"))
					return new TextAsset { name = path, text = File.ReadAllText (full, Encoding.UTF8) };
			}
			return null;
		}

		public static Object Load (string path, Type systemTypeInstance)
		{
			Object found = Load (path);
			return systemTypeInstance.IsInstanceOfType (found) ? found : null;
		}
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		const string BlankPng = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR42mP4//8/AAX+Av4zEpUUAAAAAElFTkSuQmCC";

		// The folder that PERSISTENT_DATA_PATH names, else "persistent" under the current folder.
		public static string persistentDataPath {
			get {
				string path = Environment.GetEnvironmentVariable ("PERSISTENT_DATA_PATH");
				path = Path.GetFullPath (string.IsNullOrEmpty (path) ? "persistent" : path);
				Directory.CreateDirectory (path);
				return path;
			}
		}

		public static string dataPath { get { return AppContext.BaseDirectory; } }

		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL " + url);
		}

		public static void Quit ()
		{
			Debug.Log ("Application.Quit");
			EngineLoop.quit = true;
		}

		// There is no renderer, so the capture is a blank image.
		public static void CaptureScreenshot (string filename)
		{
			string path = Path.Combine (persistentDataPath, filename);
			File.WriteAllBytes (path, Convert.FromBase64String (BlankPng));
			Debug.Log ("CaptureScreenshot " + path);
		}
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState ();
		public int fontSize;
		public Font font;
	}

	// Nothing is drawn: the labels of the last frame are kept for the host's screen dump.
	public static class GUI
	{
		public static readonly List<KeyValuePair<Rect, string>> drawn = new List<KeyValuePair<Rect, string>> ();

		public static void Label (Rect position, string text, GUIStyle style)
		{
			drawn.Add (new KeyValuePair<Rect, string> (position, text));
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}
}
