// Stand-in for Unity's player loop (not Unity itself): runs the scene at a fixed step of 1/30 s.
// Each frame: Start for scripts not yet started, trigger contacts between box colliders,
// coroutines waiting for the fixed step, OnMouseDown under a new press, Update, the other
// coroutines, OnGUI, then the objects destroyed during the frame go. An exception from a script
// is printed and the frame goes on. The host builds the scene, sets the input and calls Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public const float Step = 1f / 30f;
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Object> doomed = new List<Object> ();
		static List<Coroutine> routines = new List<Coroutine> ();
		static HashSet<Component> started = new HashSet<Component> ();
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>> ();

		// A new launch: an empty scene at time 0, no input, preferences read again.
		public static void Reset ()
		{
			objects.Clear ();
			doomed.Clear ();
			routines.Clear ();
			started.Clear ();
			touching.Clear ();
			Resources.prefabs.Clear ();
			PlayerPrefs.prefs = null;
			Input.button = Input.pressed = false;
			Input.keys.Clear ();
			Time.now = 0;
			Time.frameCount = 0;
			quit = false;
		}

		public static void Press (float x, float y)
		{
			Input.mousePosition = new Vector3 (x, y, 0);
			Input.button = Input.pressed = true;
		}

		public static void Move (float x, float y)
		{
			Input.mousePosition = new Vector3 (x, y, 0);
		}

		public static void Release ()
		{
			Input.button = false;
		}

		// The key reads as pressed down during the next frame.
		public static void Key (KeyCode key)
		{
			Input.keys.Add (key);
		}

		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / Step); i > 0 && !quit; i--)
				Frame ();
		}

		public static void Frame ()
		{
			Time.frameCount++;
			Time.now += Step;
			foreach (MonoBehaviour b in Live ())
				if (started.Add (b))
					Call (b, "Start");
			Triggers ();
			Resume (true);
			if (Input.pressed)
				MouseDown ();
			foreach (MonoBehaviour b in Live ())
				if (started.Contains (b))
					Call (b, "Update");
			Resume (false);
			GUI.drawn.Clear ();
			foreach (MonoBehaviour b in Live ())
				Call (b, "OnGUI");
			Input.pressed = false;
			Input.keys.Clear ();
			foreach (Object o in doomed) {
				o.destroyed = true;
				GameObject g = o as GameObject;
				if (g != null)
					objects.Remove (g);
				else if (o is Component)
					((Component)o).gameObject.components.Remove ((Component)o);
			}
			doomed.Clear ();
		}

		internal static void Awake (Component c)
		{
			if (c is MonoBehaviour && objects.Contains (c.gameObject) && c.gameObject.activeSelf)
				Call ((MonoBehaviour)c, "Awake");
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			if (Advance (c))
				routines.Add (c);
			return c;
		}

		static List<MonoBehaviour> Live ()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour> ();
			foreach (GameObject g in objects.ToArray ())
				if (g.activeSelf && !g.destroyed)
					foreach (Component c in g.components)
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
							live.Add ((MonoBehaviour)c);
			return live;
		}

		static void Call (MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters ().Length != args.Length)
				return;
			try {
				IEnumerator routine = m.Invoke (b, args) as IEnumerator;
				if (routine != null)
					StartCoroutine (b, routine);
			} catch (TargetInvocationException e) {
				Print (e.InnerException, b.GetType ().Name + "." + method);
			}
		}

		// Calls the method on each script of the object, as Unity's messages do.
		static void Send (GameObject g, string method, params object[] args)
		{
			foreach (MonoBehaviour b in g.components.FindAll (c => c is MonoBehaviour).ToArray ())
				Call (b, method, args);
		}

		static void Print (Exception e, string where)
		{
			Console.WriteLine (e.GetType ().Name + ": " + e.Message + " (in " + where + ")");
		}

		// Runs a coroutine to its next yield; false once it has ended.
		static bool Advance (Coroutine c)
		{
			try {
				if (!c.routine.MoveNext ())
					return false;
			} catch (Exception e) {
				Print (e, c.owner.GetType ().Name + " coroutine");
				return false;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.until = wait == null ? 0 : Time.now + wait.seconds - 1e-4;
			c.fixedStep = c.routine.Current is WaitForFixedUpdate;
			c.frame = Time.frameCount;
			return true;
		}

		static void Resume (bool fixedStep)
		{
			foreach (Coroutine c in routines.ToArray ()) {
				GameObject g = c.owner.gameObject;
				if (c.owner.destroyed || g.destroyed || !objects.Contains (g)) {
					routines.Remove (c);
				} else if (c.fixedStep == fixedStep && c.frame < Time.frameCount && Time.now >= c.until && g.activeSelf) {
					if (!Advance (c))
						routines.Remove (c);
				}
			}
		}

		static List<Collider> Colliders ()
		{
			List<Collider> all = new List<Collider> ();
			foreach (GameObject g in objects)
				if (g.activeSelf && !g.destroyed && g.GetComponent<Collider> () != null)
					all.Add (g.GetComponent<Collider> ());
			return all;
		}

		// OnTriggerEnter goes to both objects when two colliders, one a trigger, start to overlap.
		static void Triggers ()
		{
			List<Collider> all = Colliders ();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all [i].isTrigger || all [j].isTrigger) && all [i].Overlaps (all [j]))
						now.Add (new KeyValuePair<Collider, Collider> (all [i], all [j]));
			foreach (KeyValuePair<Collider, Collider> pair in now)
				if (!touching.Contains (pair)) {
					Send (pair.Key.gameObject, "OnTriggerEnter", pair.Value);
					Send (pair.Value.gameObject, "OnTriggerEnter", pair.Key);
				}
			touching = now;
		}

		// A new press goes to the nearest collider under the pointer.
		static void MouseDown ()
		{
			Vector3 p = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			Collider hit = null;
			foreach (Collider c in Colliders ())
				if (c.Contains (p) && (hit == null || c.transform.position.z < hit.transform.position.z))
					hit = c;
			if (hit != null)
				Send (hit.gameObject, "OnMouseDown");
		}
	}
}
