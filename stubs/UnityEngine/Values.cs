// Plain stand-in for the Unity engine, not the engine: its values, maths, time and screen.
using System;

namespace UnityEngine {
public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
}

public struct Quaternion {
	public static Quaternion identity { get { return new Quaternion(); } }
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color red { get { return new Color(1, 0, 0, 1); } }
	public static Color white { get { return new Color(1, 1, 1, 1); } }

	public static Color Lerp(Color a, Color b, float t) {
		t = Math.Clamp(t, 0, 1);
		return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
	}
}

public static class Mathf {
	public static float Sin(float f) { return (float)Math.Sin(f); }
	// Halves go to the even number.
	public static int RoundToInt(float f) { return (int)Math.Round(f); }
}

public static class Random {
	static System.Random generator = new System.Random();

	/// <summary>
	/// A seed gives System.Random's numbers here, not the numbers Unity's own generator gives for
	/// the same seed.
	/// </summary>
	public static void InitState(int seed) { generator = new System.Random(seed); }
	// min and max can both come out.
	public static float Range(float min, float max) { return min + (max - min) * generator.Next() / (float)(int.MaxValue - 1); }
	// max never comes out.
	public static int Range(int min, int max) { return generator.Next(min, max); }
}

public static class Time {
	/// <summary>
	/// These are writable fields set by Engine.Frame and the tests; in Unity they are read-only
	/// properties.
	/// </summary>
	public static float deltaTime, time, timeSinceLevelLoad;
}

public static class Screen {
	public static int width = 1280, height = 720;
}
}
