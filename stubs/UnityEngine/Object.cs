// Plain stand-in for the Unity engine, not the engine: objects, components and their copies.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
public class Object {
	public virtual string name { get; set; }

	// Puts a copy of a GameObject into the scene, each component with its fields; arrays are copied anew.
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		var from = original as GameObject ?? throw new ArgumentException("Instantiate: the original is null");
		var copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		copy.transform.localScale = from.transform.localScale;
		foreach (var c in from.components) copy.components.Add(c.CopyTo(copy));
		return copy;
	}

	// A GameObject leaves the scene, a component its GameObject, at the end of the frame.
	public static void Destroy(Object obj) { Engine.destroyed.Add(obj); }
}

public class GameObject : Object {
	public string tag = "Untagged";
	public readonly Transform transform;
	internal readonly List<Component> components = new List<Component>();

	public GameObject(string name) {
		this.name = name;
		transform = new Transform { gameObject = this };
		Engine.scene.Add(this);
	}

	public T AddComponent<T>() where T : Component, new() {
		var c = new T { gameObject = this };
		components.Add(c);
		return c;
	}

	public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

	public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

	internal virtual Component CopyTo(GameObject to) {
		var c = (Component)MemberwiseClone();
		c.gameObject = to;
		foreach (var f in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.GetValue(c) is Array a) f.SetValue(c, a.Clone());
		return c;
	}
}

public class MonoBehaviour : Component {
	// Calls methodName after time seconds, then every repeatRate seconds, while this script is in the scene.
	public void InvokeRepeating(string methodName, float time, float repeatRate) {
		Engine.invokes.Add(new Engine.Invoke { target = this, method = methodName, due = Time.time + time, rate = repeatRate });
	}
}

public class Transform : Component {
	public Vector3 position;
	public Vector3 localScale = new Vector3(1, 1, 1);
	public Quaternion rotation = Quaternion.identity;

	public void Translate(float x, float y, float z) { position.x += x; position.y += y; position.z += z; }
	public void Translate(Vector3 translation) { Translate(translation.x, translation.y, translation.z); }
}
}
