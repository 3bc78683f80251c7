// Stand-in for Unity's engine (not Unity itself): objects, components and the members of them
// that the scripts call. The scene lives in EngineLoop, which runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string mName = "";
		internal bool destroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		/// <summary>
		/// Only public fields of each component are copied, and any object they refer to is shared
		/// with the prefab, unlike Unity, which also copies private fields marked SerializeField.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject prefab = original as GameObject;
			if (prefab == null)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject clone = new GameObject (prefab.name + "(Clone)");
			clone.tag = prefab.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.localScale = prefab.transform.localScale;
			List<Component> added = new List<Component> ();
			foreach (Component c in prefab.components) {
				if (c is Transform)
					continue;
				Component copy = (Component)Activator.CreateInstance (c.GetType ());
				foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
					object v = f.GetValue (c);
					f.SetValue (copy, v is Array ? ((Array)v).Clone () : v);
				}
				clone.Attach (copy);
				added.Add (copy);
			}
			foreach (Component c in added)
				EngineLoop.Awake (c);
			return clone;
		}

		public static void Destroy (Object obj)
		{
			EngineLoop.doomed.Add (obj);
		}

		public static T[] FindObjectsOfType<T> () where T : Component
		{
			List<T> found = new List<T> ();
			foreach (GameObject g in EngineLoop.objects)
				if (g.activeSelf)
					foreach (Component c in g.components)
						if (c is T)
							found.Add ((T)c);
			return found.ToArray ();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			EngineLoop.objects.Add (this);
		}

		internal void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			// Unity's serializer never leaves a public string field null.
			foreach (FieldInfo f in type.GetFields (BindingFlags.Instance | BindingFlags.Public))
				if (f.FieldType == typeof(string) && f.GetValue (c) == null)
					f.SetValue (c, "");
			Attach (c);
			EngineLoop.Awake (c);
			return c;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}

		/// <summary>
		/// Only the flag changes: no OnEnable or OnDisable is sent, and a script added while its
		/// object was inactive never gets Awake, unlike Unity, which calls these when the object
		/// becomes active.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public static GameObject Find (string name)
		{
			return EngineLoop.objects.Find (g => g.activeSelf && g.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return EngineLoop.objects.Find (g => g.activeSelf && g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return EngineLoop.StartCoroutine (this, routine);
		}

		public Coroutine StartCoroutine (string methodName)
		{
			MethodInfo m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine ((IEnumerator)m.Invoke (this, null));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double until;
		internal int frame;
		internal bool fixedStep;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// There is no hierarchy here, so the local position is the world position.
		public Vector3 localPosition { get { return position; } set { position = value; } }

		public void Translate (Vector3 translation)
		{
			position = position + rotation * translation;
		}
	}

	// A box collider: size and center in the object's own units, scaled by localScale.
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		internal bool Overlaps (Collider other)
		{
			Vector3 a = transform.position + center, b = other.transform.position + other.center;
			Vector3 ha = Half (), hb = other.Half ();
			return Math.Abs (a.x - b.x) < ha.x + hb.x && Math.Abs (a.y - b.y) < ha.y + hb.y && Math.Abs (a.z - b.z) < ha.z + hb.z;
		}

		internal bool Contains (Vector3 p)
		{
			Vector3 c = transform.position + center, h = Half ();
			return Math.Abs (p.x - c.x) <= h.x && Math.Abs (p.y - c.y) <= h.y;
		}

		Vector3 Half ()
		{
			Vector3 s = transform.localScale;
			return new Vector3 (Math.Abs (size.x * s.x) / 2, Math.Abs (size.y * s.y) / 2, Math.Abs (size.z * s.z) / 2);
		}
	}

	// An orthographic camera looking along +z.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectWithTag ("MainCamera");
				return g == null ? null : g.GetComponent<Camera> ();
			}
		}

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 ((p.x - c.x) / HalfWidth * Screen.width / 2 + Screen.width / 2f,
				(p.y - c.y) / orthographicSize * Screen.height / 2 + Screen.height / 2f, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			return ViewportToWorldPoint (new Vector3 (p.x / Screen.width, p.y / Screen.height, p.z));
		}

		public Vector3 ViewportToWorldPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 (c.x + (p.x - 0.5f) * 2 * HalfWidth, c.y + (p.y - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}
	}

	// No animation is played: the animator keeps its speed and parameters.
	public class Animator : Behaviour
	{
		public float speed = 1f;
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
		}

		public bool GetBool (string name)
		{
			bool value;
			return bools.TryGetValue (name, out value) && value;
		}

		/// <summary>
		/// Always a value with no members, unlike Unity's, which describes the state being played.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex)
		{
			return new AnimatorStateInfo ();
		}
	}

	public struct AnimatorStateInfo
	{
	}

	// No sound device: a played clip is printed.
	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			Debug.Log ("PlayOneShot " + (clip == null ? "null" : clip.name) + " " + volumeScale);
		}
	}

	public class AudioClip : Object
	{
	}

	public class Font : Object
	{
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Texture2D : Object
	{
		internal byte[] png;

		/// <summary>
		/// Returns a copy of the file bytes that Resources.Load read, unlike Unity, which encodes
		/// the texture's pixels.
		/// </summary>
		public byte[] EncodeToPNG ()
		{
			return (byte[])png.Clone ();
		}
	}
}
