// Stand-in for the Unity engine, which can't be had here: no rendering and no physics solver.
// It holds only what the game's scripts call, and runs them the way the engine does. Scenes are
// registered by name in build order, each with a builder that creates its objects; a load takes
// effect at the end of the frame, then Awake runs on the components of active objects. Each
// frame calls Start on components not yet started, then Update, then the coroutines, which wait
// in game time scaled by Time.timeScale. Objects have no parents. SceneManager is the host's side.
using System.Collections;
using System.Globalization;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
	}

	public class Transform {
		public Vector3 position;
	}

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public Transform transform = new Transform ();
		internal bool active = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			SceneManager.objects.Add (this);
		}
		public bool activeInHierarchy => active;
		public void SetActive (bool value) {
			active = value;
			if (value && !SceneManager.building) foreach (var c in components.ToArray ()) (c as MonoBehaviour)?.awake ();
		}
		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () {
			foreach (var c in components) if (c is T t) return t;
			return default;
		}
		public static GameObject FindWithTag (string tag) => SceneManager.objects.Find (g => g.active && g.tag == tag);
		// Calls the method of that name, public or not, on each component: how the host hands
		// collisions, trigger entries and button presses to the scripts.
		public void SendMessage (string methodName, object value = null) {
			foreach (var c in components.ToArray ()) (c as MonoBehaviour)?.call (methodName, value == null ? Array.Empty<object> () : new [] { value });
		}
	}

	public class Component {
		public GameObject gameObject;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) {
			var r = new Coroutine { owner = this, body = routine };
			SceneManager.routines.Add (r);
			r.next ();
		}
		public void StartCoroutine (string methodName) { StartCoroutine ((IEnumerator) call (methodName)); }
		public static void print (object message) { Console.WriteLine (message); }
		public static void Destroy (GameObject obj) {
			obj.active = false;
			SceneManager.objects.Remove (obj);
		}
		internal void awake () {
			if (awoken) return;
			awoken = true;
			call ("Awake");
		}
		internal object call (string name, params object[] args) {
			var m = GetType ().GetMethod (name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m == null || m.GetParameters ().Length != args.Length) return null;
			return m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal double until;

		internal void next () {
			if (!body.MoveNext ()) SceneManager.routines.Remove (this);
			else until = SceneManager.time + (body.Current is WaitForSeconds w ? w.seconds : 0);
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	// Kept in memory for the process.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) => ints.GetValueOrDefault (key);
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Application {
		public static int loadedLevel => SceneManager.index;
		public static void LoadLevel (string name) { SceneManager.pending = SceneManager.names.IndexOf (name); }
		public static void LoadLevel (int index) { SceneManager.pending = index; }
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("error: " + message); }
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public const float frameLength = 0.02f;
		internal static readonly List<string> names = new List<string> ();
		static readonly List<Action> builders = new List<Action> ();
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Coroutine> routines = new List<Coroutine> ();
		public static string current;
		internal static int index, pending = -1;
		internal static bool building;
		internal static double time;

		public static void Add (string name, Action builder) {
			names.Add (name);
			builders.Add (builder);
		}

		// Plays frames of frameLength for a span of unscaled seconds, one at least, handing the
		// input to the first; a scene loaded by the last frame gets one more, so that it has started.
		public static void Play (float seconds, Action input = null) {
			int frames = Math.Max (1, (int) Math.Round (seconds / frameLength));
			bool loaded = false;
			for (int i = 0; i < frames; i++) loaded = frame (i == 0 ? input : null);
			if (loaded) frame (null);
		}

		static bool frame (Action input) {
			Time.deltaTime = frameLength * Time.timeScale;
			time += Time.deltaTime;
			foreach (var b in behaviours ()) {
				if (b.started || !b.gameObject.active) continue;
				b.started = true;
				b.call ("Start");
			}
			input?.Invoke ();
			foreach (var b in behaviours ()) if (b.started && b.gameObject.active) b.call ("Update");
			foreach (var r in routines.ToArray ()) {
				if (!r.owner.gameObject.active) routines.Remove (r);
				else if (time >= r.until - 1e-4) r.next ();
			}
			if (pending < 0) return false;
			index = pending;
			pending = -1;
			current = names[index];
			objects.Clear ();
			routines.Clear ();
			building = true;
			builders[index] ();
			building = false;
			foreach (var g in objects.ToArray ()) if (g.active) g.SetActive (true);
			return true;
		}

		static List<MonoBehaviour> behaviours () => objects.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
	}
}
