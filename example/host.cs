// The start: a console host that plays the engine's part through the stand-in in stubs/. It
// registers the scenes in build order, lays each out as the engine's scene file would, and reads
// commands from standard input, one a line (see README.md).
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class host {
	static MonoBehaviour script;

	static host () {
		SceneManager.Add ("loading", () => script = null);
		SceneManager.Add ("mainmenu", () => script = null);
		SceneManager.Add ("carselection", () => lay<Car> ("carselection", "badnetpanel adpanel cl1 cl2"));
		SceneManager.Add ("controlselection", () => lay<controls> ("controlselection", ""));
		SceneManager.Add ("levelselection", () => lay<levelselection> ("levelselection", ""));
		SceneManager.Add ("gameplay", stage);
		SceneManager.Add ("failcomplete", () => lay<failcomplete> ("failcomplete", "complete fail"));
	}

	public static void Main () {
		start ();
		string line;
		while ((line = Console.ReadLine ()) != null) run (line);
	}

	public static void start () {
		SceneManager.Play (0, () => Application.LoadLevel ("carselection"));
		show ();
	}

	public static void run (string line) {
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		var a = w.Length == 3 ? find (w[1]) : null;
		var b = w.Length == 3 ? find (w[2]) : null;
		var m = script?.GetType ().GetMethod (w[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		int n = 0;
		if (w[0] == "wait" && w.Length == 2 && float.TryParse (w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var s)) {
			SceneManager.Play (s);
		} else if ((w[0] == "hit" || w[0] == "enter") && a != null && b != null && a.activeInHierarchy && b.activeInHierarchy) {
			SceneManager.Play (0, () => {
				touch (w[0], a, b);
				touch (w[0], b, a);
			});
		} else if (m != null && m.GetParameters ().Length == w.Length - 1 && (w.Length == 1 || w.Length == 2 && int.TryParse (w[1], out n))) {
			SceneManager.Play (0, () => script.gameObject.SendMessage (w[0], w.Length == 2 ? n : null));
		} else {
			Console.WriteLine ("unknown: " + line);
			return;
		}
		show ();
	}

	// Each is told of the other as the engine's physics would.
	static void touch (string how, GameObject self, GameObject other) {
		if (how == "hit") self.SendMessage ("OnCollisionEnter", new Collision { gameObject = other });
		else self.SendMessage ("OnTriggerEnter", other.GetComponent<Collider> () ?? other.AddComponent<BoxCollider> ());
	}

	static GameObject find (string name) => SceneManager.objects.Find (g => g.name == name || g.tag == name);

	// What a player would see: the active objects, with what the scripts set on them.
	static void show () {
		Console.WriteLine ("== " + SceneManager.current);
		foreach (var g in SceneManager.objects) {
			if (!g.activeInHierarchy) continue;
			var line = "  " + g.name;
			var p = g.transform.position;
			var text = g.GetComponent<Text> ();
			if (text != null) line += " \"" + text.text + "\"";
			if (p.x != 0 || p.y != 0 || p.z != 0) line += " at " + p;
			if (g.GetComponent<Collider> ()?.isTrigger == true) line += " trigger";
			if (g.GetComponent<Rigidbody> ()?.isKinematic == true) line += " kinematic";
			Console.WriteLine (line);
		}
	}

	// The object that carries the scene's script, each public GameObject field filled by a new
	// object named after the field, and the named ones hidden before the scripts run.
	static T lay<T> (string name, string hidden) where T : MonoBehaviour, new () {
		var s = new GameObject (name).AddComponent<T> ();
		fill (s, "");
		script = s;
		foreach (var h in hidden.Split (' ', StringSplitOptions.RemoveEmptyEntries)) find (h).SetActive (false);
		return s;
	}

	static void fill (Component c, string prefix) {
		foreach (var f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) if (f.FieldType == typeof (GameObject)) f.SetValue (c, new GameObject (prefix + f.Name));
	}

	static void stage () {
		var player = lay<gameplay> ("player", "finishcam backcamclose wrongpanel burstwheel burstcam dest1 busted pausepanel pcar2 pcar3"
			+ " policecar1 policecar2 policecar3 policecar5 waypoint1 waypoint2 waypoint3 waypoint4 waypoint6 waypoint8 waypoint10 waypoint14").gameObject;
		player.tag = "Player";
		player.AddComponent<Rigidbody> ();
		find ("backcam").tag = "fcam";
		for (int i = 1; i <= 6; i++) {
			var car = find ("policecar" + i);
			car.tag = "police" + i;
			car.AddComponent<AIcollision> ();
			fill (car.AddComponent<Siren> (), car.name + ".");
		}
		for (int i = 2; i <= 4; i++) find ("truck" + i).tag = "truck" + i;
		var clock = new GameObject ("timer");
		clock.AddComponent<timer> ();
		clock.AddComponent<Text> ();
		var barrier = new GameObject ("barrier");
		barrier.AddComponent<disablecollider> ();
		barrier.AddComponent<BoxCollider> ();
		foreach (var tag in "finish des1 wrong boundery boundry spike truck1".Split (' ')) new GameObject (tag).tag = tag;
	}
}
