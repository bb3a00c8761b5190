// Plain stand-in for the Unity engine, not the engine: the scene and its frame loop, which the
// example and the tests call to play the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
public static class Engine {
	public static readonly List<GameObject> scene = new List<GameObject>();
	internal static readonly List<Object> destroyed = new List<Object>();
	internal static readonly List<Invoke> invokes = new List<Invoke>();
	static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

	internal class Invoke {
		public MonoBehaviour target;
		public string method;
		public float due, rate;
	}

	// A GameObject kept out of the scene: its scripts never run, the copies that Instantiate makes do.
	public static GameObject Prefab(string name) {
		var prefab = new GameObject(name);
		scene.Remove(prefab);
		return prefab;
	}

	// A mouse click at a screen point (y up from the bottom), seen in the next frame only.
	public static void Click(float x, float y) {
		Input.mousePosition = new Vector3(x, y, 0);
		Input.click = true;
	}

	public static void Frame(float deltaTime = 1 / 30f) {
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		Time.timeSinceLevelLoad += deltaTime;
		var scripts = scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		foreach (var s in scripts) if (started.Add(s)) Send(s, "Start");
		foreach (var s in scripts) Send(s, "Update");
		invokes.RemoveAll(i => !scene.Contains(i.target.gameObject) || !i.target.gameObject.components.Contains(i.target));
		foreach (var i in invokes.ToList())
			for (; i.due <= Time.time; i.due += i.rate) Send(i.target, i.method);
		Collide();
		foreach (var s in scripts) Send(s, "OnGUI");
		foreach (var o in destroyed) {
			if (o is Component c) c.gameObject.components.Remove(c);
			else scene.Remove((GameObject)o);
		}
		destroyed.Clear();
		Input.click = false;
	}

	// Empties the scene, as a level load does; PlayerPrefs and Time.time stay.
	public static void Clear() {
		scene.Clear();
		destroyed.Clear();
		invokes.Clear();
		started.Clear();
		touching.Clear();
		Time.timeSinceLevelLoad = 0;
		Input.click = false;
	}

	// Clear, and time, PlayerPrefs, the screen and what Application recorded back to the start, for the tests.
	public static void Reset() {
		Clear();
		Time.time = 0;
		PlayerPrefs.DeleteAll();
		Screen.width = 1280;
		Screen.height = 720;
		Application.loadedLevelName = Application.openedURL = null;
		Application.quitCalled = false;
	}

	// Whether g's box, at its position and of the size of its scale, meets a box of width w and height h at p.
	internal static bool Holds(GameObject g, Vector3 p, float w, float h) {
		Transform t = g.transform;
		return Math.Abs(t.position.x - p.x) <= (Math.Abs(t.localScale.x) + w) / 2 && Math.Abs(t.position.y - p.y) <= (Math.Abs(t.localScale.y) + h) / 2;
	}

	// Tells the scripts of two objects whose colliders begin to overlap.
	static void Collide() {
		var bodies = scene.Where(g => g.GetComponent<Collider>() != null).ToList();
		var now = new HashSet<(GameObject, GameObject)>();
		for (int i = 0; i < bodies.Count; i++)
			for (int j = i + 1; j < bodies.Count; j++) {
				GameObject a = bodies[i], b = bodies[j];
				if (!Holds(a, b.transform.position, Math.Abs(b.transform.localScale.x), Math.Abs(b.transform.localScale.y))) continue;
				now.Add((a, b));
				if (touching.Contains((a, b))) continue;
				bool trigger = a.GetComponent<Collider>().isTrigger || b.GetComponent<Collider>().isTrigger;
				Meet(a, b, trigger);
				Meet(b, a, trigger);
			}
		touching = now;
	}

	static void Meet(GameObject self, GameObject other, bool trigger) {
		foreach (var s in self.components.OfType<MonoBehaviour>().ToList()) {
			if (trigger) Send(s, "OnTriggerEnter", other.GetComponent<Collider>());
			else Send(s, "OnCollisionEnter", new Collision { gameObject = other });
		}
	}

	// Calls a script's own method by name, as the engine does; a throw is printed and the frame goes on.
	static void Send(MonoBehaviour script, string method, params object[] args) {
		try {
			script.GetType().GetMethod(method)?.Invoke(script, args);
		} catch (TargetInvocationException e) {
			Console.WriteLine(script.GetType().Name + "." + method + ": " + e.InnerException.Message);
		}
	}
}
}
