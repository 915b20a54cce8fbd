// Stand-in for the Unity engine, with only what src/ and the start call; Engine is its own part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		/// <summary>
		/// A component passed here fails the cast, while Unity keeps that component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) => Engine.kept.Add ((GameObject)target);
	}

	public class MonoBehaviour : Object {
		public GameObject gameObject;

		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ()) Engine.routines.Add ((this, routine));
		}
	}

	public class GameObject : Object {
		public string name;
		public Transform transform = new Transform ();
		public bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			transform.gameObject = this;
			Engine.objects.Add (this);
		}

		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : MonoBehaviour, new () {
			T component = new T { gameObject = this };
			Engine.fresh.Add (component);
			return component;
		}

		// By name, or by a path of names through the parents.
		public static GameObject Find (string name) => Engine.objects.Find (o => ("/" + Path (o.transform)).EndsWith ("/" + name));

		static string Path (Transform t) => (t.parent == null ? "" : Path (t.parent) + "/") + t.gameObject.name;
	}

	public class Transform {
		public GameObject gameObject;
		public Transform parent;
		public Vector3 position;
		public Quaternion rotation;
	}

	public enum KeyCode { None, Escape }

	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) {}
	}

	public class WaitForSeconds {
		public float due;

		public WaitForSeconds (float seconds) { due = Time.time + seconds; }
	}

	public static class Debug {
		public static void Log (object message) => Console.Error.WriteLine (message);
	}

	public static class Time {
		public static float time, timeScale = 1;
	}

	public static class Input {
		public static bool GetKeyUp (KeyCode key) => Engine.key == key;
	}

	public static class Application {
		public static int loadedLevel;
		public static int levelCount => Engine.scenes.Length;

		public static void LoadLevel (int index) {
			Action scene = Engine.scenes[index];
			Engine.objects.RemoveAll (o => !Engine.kept.Contains (o));
			Engine.fresh.RemoveAll (Engine.Destroyed);
			Engine.live.RemoveAll (Engine.Destroyed);
			Engine.routines.RemoveAll (r => Engine.Destroyed (r.owner));
			loadedLevel = index;
			scene ();
		}
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, object> values = new ();

		public static bool HasKey (string key) => values.ContainsKey (key);
		public static int GetInt (string key, int defaultValue = 0) => (int)values.GetValueOrDefault (key, defaultValue);
		public static float GetFloat (string key) => (float)values.GetValueOrDefault (key, 0f);
		public static string GetString (string key) => (string)values.GetValueOrDefault (key, "");
		public static void SetInt (string key, int value) => values[key] = value;
		public static void SetFloat (string key, float value) => values[key] = value;
		public static void SetString (string key, string value) => values[key] = value;
	}

	public static class Engine {
		public static Action[] scenes;
		public static KeyCode key;
		internal static List<GameObject> objects = new (), kept = new ();
		internal static List<MonoBehaviour> fresh = new (), live = new ();
		internal static List<(MonoBehaviour owner, IEnumerator body)> routines = new ();

		// A clean start of this build.
		public static void Boot (params Action[] build) {
			scenes = build;
			kept.Clear ();
			PlayerPrefs.values.Clear ();
			Time.time = 0;
			Time.timeScale = 1;
			Application.LoadLevel (0);
		}

		internal static bool Destroyed (MonoBehaviour component) => !objects.Contains (component.gameObject);

		public static void Frame (float seconds) {
			Time.time += seconds * Time.timeScale;
			var waiting = routines.ToArray ();
			MonoBehaviour[] added = fresh.ToArray ();
			fresh.Clear ();
			live.AddRange (added);
			// Awake and Start both wait for the next frame here, whereas Unity calls Awake inside
			// AddComponent.
			Call (added, "Awake");
			Call (added, "Start");
			Call (live.ToArray (), "Update");
			foreach (var routine in waiting)
				if (!(routine.body.Current is WaitForSeconds wait && Time.time < wait.due) && !routine.body.MoveNext ())
					routines.Remove (routine);
			key = KeyCode.None;
		}

		/// <summary>
		/// Only non-public methods are found here, while Unity also calls public Awake, Start and
		/// Update.
		/// </summary>
		static void Call (MonoBehaviour[] components, string name) {
			foreach (MonoBehaviour component in components)
				component.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (component, null);
		}
	}
}
