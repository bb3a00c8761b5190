// Plain stand-in for the Unity engine, not the engine: it draws nothing, its physics is boxes that
// overlap, PlayerPrefs live in memory and Application leaves nothing.
using System.Collections.Generic;

namespace UnityEngine {
public class Texture : Object { }

public class Texture2D : Texture { }

public class Material : Object {
	public Texture mainTexture;
	public Color color = Color.white;
	// What SetTextureOffset and SetTextureScale last set.
	public Vector2 mainTextureOffset, mainTextureScale;

	public void SetTextureOffset(string name, Vector2 offset) { mainTextureOffset = offset; }
	public void SetTextureScale(string name, Vector2 scale) { mainTextureScale = scale; }
	internal Material Copy() { return (Material)MemberwiseClone(); }
}

public class Renderer : Component {
	public Material material = new Material();

	internal override Component CopyTo(GameObject to) {
		var r = (Renderer)base.CopyTo(to);
		r.material = material.Copy();
		return r;
	}
}

public class TextMesh : Component {
	public string text;
}

public class GUITexture : Component {
	public Rect pixelInset;
	public Color color = Color.white;
}

public class Collider : Component {
	public bool isTrigger;
}

public class Collision {
	public GameObject gameObject;
}

public struct Ray {
	public Vector3 origin;
}

public struct RaycastHit {
	public Transform transform;
}

public class Camera : Component {
	// One screen pixel is one world unit in x and y.
	public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = position }; }
}

public static class Physics {
	// Hits the first collider in the scene whose box holds the ray's x and y.
	public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
		var hit = Engine.scene.Find(g => g.GetComponent<Collider>() != null && Engine.Holds(g, ray.origin, 0, 0));
		hitInfo = new RaycastHit { transform = hit?.transform };
		return hit != null;
	}
}

public enum KeyCode { Mouse0 }

public static class Input {
	public static Vector3 mousePosition;
	internal static bool click;

	public static bool GetKeyUp(KeyCode key) { return click && key == KeyCode.Mouse0; }
}

public static class GUI {
	// True in the frame of a click inside position; GUI rects count y down from the top of the screen.
	public static bool Button(Rect position, string text) {
		float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
		return Input.click && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
	}

	public static void DrawTexture(Rect position, Texture image) { }
}

public static class PlayerPrefs {
	static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

	public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
	public static void SetInt(string key, int value) { ints[key] = value; }
	public static void DeleteAll() { ints.Clear(); }
}

// Records what it is asked to do.
public static class Application {
	public static string loadedLevelName, openedURL;
	public static bool quitCalled;

	public static void LoadLevel(string name) { loadedLevelName = name; }
	public static void Quit() { quitCalled = true; }
	public static void OpenURL(string url) { openedURL = url; }
}
}

namespace UnityEngine.SocialPlatforms {
// Only named in using lines; a namespace needs a type to exist.
public interface ISocialPlatform { }
}
