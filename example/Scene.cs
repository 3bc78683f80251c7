// The scene host: does the Unity player's part. Build lays out the game's scene in code, as the
// Unity scene would hold it, and Do runs one typed command against it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Objects made by Fill start at y 12, so Dump's "at the origin" list, which takes only dotted
	/// names at exactly 0,0,0, shows such an object only after a script has moved it there.
	/// </summary>
	static readonly Vector3 OffScreen = new Vector3 (0, 12, 0);
	/// <summary>
	/// Lengths of the script array fields that Fill creates; a field name not listed here leaves
	/// TryGetValue at 0, so that field gets an empty array.
	/// </summary>
	static readonly Dictionary<string, int> ArraySizes = new Dictionary<string, int> {
		{ "mTips", 5 }, { "mXieTips4", 4 }, { "mXieTips5", 5 }, { "mSpawnPoints", 6 }
	};
	/// <summary>
	/// Fill sets only fields of these types, or arrays of them; null fields of any other type stay
	/// null.
	/// </summary>
	static readonly Type[] SceneTypes = {
		typeof(GameObject), typeof(Transform), typeof(UILabel), typeof(UIPanel), typeof(UIInput), typeof(UISprite),
		typeof(UIAnchor), typeof(TweenScale), typeof(SpringPanel), typeof(AudioClip)
	};

	public static GameObject Camera, Player;

	/// <summary>
	/// Each script's Awake runs as it is added, before Fill and the settings below reach it; Start
	/// waits for the Frame at the end, so it sees every filled field and set value.
	/// </summary>
	public static void Build (int width, int height)
	{
		EngineLoop.Reset ();
		// The camera's conversions divide by Screen.height, so the size must be set before any
		// frame or click runs.
		Screen.SetResolution (width, height, true);
		// A new launch starts with the statics as the program loads them.
		GlobalManager.isStart = GlobalManager.isPause = GlobalManager.isOver = GlobalManager.isRestart = GlobalManager.hasNeed = false;
		GlobalManager.GameLevel = 1;
		GlobalManager.PlayerNum = 0;

		// The prefabs are registered first, so Resources.Load finds them by these names; Register
		// also takes them out of the scene, so Fill never sees their scripts.
		Word ("words", false, false);
		Word ("wordsRight", true, false);
		Word ("wordsFalse", false, true);
		Hud ("+20");
		Hud ("-5");

		// The MainCamera tag is what Camera.main looks for, and both MouseDown and Dump use
		// Camera.main.
		Camera = new GameObject ("Main Camera") { tag = "MainCamera" };
		Camera.transform.position = new Vector3 (0, 0, -10);
		Camera.AddComponent<Camera> ();
		Camera.AddComponent<AudioSource> ();
		foreach (Type t in new[] { typeof(GameManager), typeof(UIGameManager), typeof(WordsManager), typeof(TimeManager),
			typeof(SoundManager), typeof(RangeManager), typeof(ShareManager), typeof(GameShare), typeof(GetRandomNumbers) })
			Camera.AddComponent (t);

		Player = new GameObject ("Player") { tag = "Player" };
		Player.transform.position = new Vector3 (0, -3.8f, 0);
		Player.AddComponent<PlayerCtrl> ();
		Player.AddComponent<Animator> ();
		// Neither the player's box nor the scripts on it are triggers, so a contact counts only
		// with a trigger, such as a word; at player y -3.8 a word touches when it is within 1.0 in
		// x and 0.9 in y.
		Player.AddComponent<Collider> ().size = new Vector3 (1.2f, 1, 1);

		GameObject ground = new GameObject ("Ground");
		ground.transform.position = new Vector3 (0, -6, 0);
		// Both this box and a word's box are triggers, so a falling word touches the ground once
		// its centre is below -5.1 (half heights 0.5 plus 0.4).
		Collider floor = ground.AddComponent<Collider> ();
		floor.size = new Vector3 (40, 1, 1);
		floor.isTrigger = true;

		GameObject background = new GameObject ("Background");
		UItest fit = background.AddComponent<UItest> ();
		fit.mBackGround = background;
		fit.mWidth = 2048;
		fit.mActualWidth = 1920;

		WordsManager words = Camera.GetComponent<WordsManager> ();
		// The six points sit at x -5.55, -3.33, -1.11, 1.11, 3.33, 5.55; because the array is set
		// here, Fill finds it non-null and keeps it.
		words.mSpawnPoints = new Transform[6];
		for (int i = 0; i < 6; i++) {
			GameObject point = new GameObject ("WordsManager.mSpawnPoints[" + i + "]");
			point.transform.position = new Vector3 (-5.55f + 2.22f * i, 6, 0);
			point.transform.rotation = Quaternion.Euler (0, 0, 180);
			words.mSpawnPoints [i] = point.transform;
		}
		// The array is taken before Fill runs, so the objects Fill creates do not have their own
		// fields filled.
		foreach (MonoBehaviour b in UnityEngine.Object.FindObjectsOfType<MonoBehaviour> ())
			Fill (b);

		GameManager game = Camera.GetComponent<GameManager> ();
		game.addSum = 20;
		game.reduceSum = -5;
		foreach (UIPanel p in new[] { game.mUIstart, game.mUINewYinDao, game.mUIBackIcon, game.mUICASIOlogo, game.mUI1shilogo })
			p.alpha = 0;
		TimeManager time = Camera.GetComponent<TimeManager> ();
		time.mTimer = time.mResetTime = time.TimeLevelOne = 150;
		time.TimeLevelTwo = time.TimeLevelThree = time.TimeLevelFourth = 60;
		GetRandomNumbers numbers = Camera.GetComponent<GetRandomNumbers> ();
		numbers.WordsNum = 10;
		numbers.MaxNum = 30;
		// This first frame calls Start on every live script.
		EngineLoop.Frame ();
	}

	static void Word (string name, bool right, bool mix)
	{
		GameObject prefab = new GameObject (name);
		Resources.Register (name, prefab);
		ShowWords words = prefab.AddComponent<ShowWords> ();
		words.textType = ShowWords.TextType.StringText;
		words.isRight = right;
		words.isMix = mix;
		prefab.AddComponent<GroundDestroy> ();
		Collider box = prefab.AddComponent<Collider> ();
		box.size = new Vector3 (0.8f, 0.8f, 1);
		box.isTrigger = true;
	}

	/// <summary>
	/// The name is both the Resources key and the text the Damage script holds.
	/// </summary>
	static void Hud (string name)
	{
		GameObject prefab = new GameObject (name);
		Resources.Register (name, prefab);
		Damage text = prefab.AddComponent<Damage> ();
		text.textType = Damage.TextType.StringText;
		text.StrValue = name;
		prefab.AddComponent<HUDmove> ();
	}

	// Each object or widget field that the script leaves to the scene gets an object of its own,
	// named Class.field, off screen.
	static void Fill (MonoBehaviour script)
	{
		// Only public instance fields that are still null are set, so values from field
		// initialisers or from earlier in Build are kept.
		foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
			if (f.GetValue (script) != null)
				continue;
			// For example "GameManager.mUIstart", the name the click and type commands pass to
			// GameObject.Find.
			string name = script.GetType ().Name + "." + f.Name;
			if (f.FieldType.IsArray && SceneTypes.Contains (f.FieldType.GetElementType ())) {
				int size;
				ArraySizes.TryGetValue (f.Name, out size);
				Array items = Array.CreateInstance (f.FieldType.GetElementType (), size);
				for (int i = 0; i < size; i++)
					items.SetValue (Make (f.FieldType.GetElementType (), name + "[" + i + "]"), i);
				f.SetValue (script, items);
			} else if (SceneTypes.Contains (f.FieldType)) {
				f.SetValue (script, Make (f.FieldType, name));
			}
		}
	}

	/// <summary>
	/// An AudioClip is not a component, so it gets no GameObject. A Transform field gets the
	/// object's own transform rather than a second one. Any other type is added as a component,
	/// which runs its Awake.
	/// </summary>
	static object Make (Type type, string name)
	{
		if (type == typeof(AudioClip))
			return new AudioClip { name = name };
		GameObject g = new GameObject (name);
		g.transform.position = OffScreen;
		if (type == typeof(GameObject))
			return g;
		return type == typeof(Transform) ? g.transform : (object)g.AddComponent (type);
	}

	// Runs one command; false when the session should end.
	public static bool Do (string line)
	{
		// At most three parts, so the third keeps its spaces: "type A b c" puts "b c" into the
		// input. Blank lines and lines starting with # are skipped with no echo and no frame.
		string[] words = line.Trim ().Split (new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words [0].StartsWith ("#"))
			return true;
		Console.WriteLine ("> " + line.Trim ());
		switch (words [0]) {
		case "click":
		case "type":
			// Find matches only active objects; click does nothing on an object that has no
			// UIEventListener.
			GameObject named = GameObject.Find (words [1]);
			if (named == null)
				Console.WriteLine ("nothing is named " + words [1]);
			else if (words [0] == "type")
				named.GetComponent<UIInput> ().value = words.Length > 2 ? words [2] : "";
			else if (named.GetComponent<UIEventListener> () != null)
				named.GetComponent<UIEventListener> ().OnClick ();
			break;
		case "press":
		case "move":
			// The invariant culture makes "1.5" parse the same under any locale.
			float x = float.Parse (words [1], CultureInfo.InvariantCulture), y = float.Parse (words [2], CultureInfo.InvariantCulture);
			if (words [0] == "press")
				EngineLoop.Press (x, y);
			else
				EngineLoop.Move (x, y);
			break;
		case "release":
			EngineLoop.Release ();
			break;
		case "key":
			// The key is given by its enum name, for example "key Escape".
			EngineLoop.Key ((KeyCode)Enum.Parse (typeof(KeyCode), words [1]));
			break;
		case "wait":
			// This runs round(seconds × 30) frames, for example 30 for "wait 1", and stops early
			// on quit; it adds no extra frame.
			EngineLoop.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
			return !EngineLoop.quit;
		case "screen":
			// No frame follows, so looking at the screen does not move the game on.
			Dump ();
			return true;
		case "quit":
			return false;
		default:
			Console.WriteLine ("unknown command: " + words [0]);
			return true;
		}
		// One frame follows each input command, so a new press or key is seen during exactly that
		// frame before EngineLoop clears it.
		EngineLoop.Frame ();
		return !EngineLoop.quit;
	}

	// What is shown: panels at the origin, panels' alpha, the labels' texts, the sprites, the GUI labels,
	// the player and the background's width.
	static void Dump ()
	{
		Console.WriteLine ("time " + Time.time.ToString ("F1", CultureInfo.InvariantCulture));
		// Only dotted names are listed, that is the objects made by Fill and the spawn points.
		Console.WriteLine ("at the origin: " + string.Join (", ", UnityEngine.Object.FindObjectsOfType<Transform> ()
			.Where (t => t.name.Contains (".") && t.position.x == 0 && t.position.y == 0 && t.position.z == 0).Select (t => t.name)));
		Console.WriteLine ("alpha: " + string.Join (", ", UnityEngine.Object.FindObjectsOfType<UIPanel> ().Select (p => p.name + " " + p.alpha)));
		foreach (UILabel l in UnityEngine.Object.FindObjectsOfType<UILabel> ())
			if (l.text.Length > 0)
				Console.WriteLine ("label " + l.name + " \"" + l.text + "\"" + (l.color.r == 0 && l.color.g == 0 && l.color.b == 0 ? " black" : ""));
		foreach (UISprite s in UnityEngine.Object.FindObjectsOfType<UISprite> ())
			if (s.spriteName.Length > 0)
				Console.WriteLine ("sprite " + s.name + " " + s.spriteName);
		// An outlined text is drawn five times a pixel apart, and is shown once.
		for (int i = 0; i < GUI.drawn.Count; i++) {
			KeyValuePair<Rect, string> g = GUI.drawn [i];
			// An entry is skipped when the next one has the same text within 2 pixels (|dx|+|dy|);
			// for draws at 100,50 101,50 99,50 100,51 100,49, only the last is printed.
			if (i + 1 == GUI.drawn.Count || GUI.drawn [i + 1].Value != g.Value || Math.Abs (GUI.drawn [i + 1].Key.x - g.Key.x) + Math.Abs (GUI.drawn [i + 1].Key.y - g.Key.y) > 2)
				Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "drawn \"{0}\" at {1:F0},{2:F0}", g.Value, g.Key.x, g.Key.y));
		}
		// At width 2048, a player at x 0 under the camera at x 0 gives screen x 1024; an IsRight
		// that was never set reads false, which prints "left".
		Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "player x {0:F2} screen {1:F0}, walking {2}; background x scale {3:F3}",
			Player.transform.position.x, UnityEngine.Camera.main.WorldToScreenPoint (Player.transform.position).x,
			Player.GetComponent<Animator> ().GetBool ("IsRight") ? "right" : "left", GameObject.Find ("Background").transform.localScale.x));
	}
}
