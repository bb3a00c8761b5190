using UnityEngine;

/// <summary>
/// Keeps the points that the enemies add in a run under PlayerPrefs "score" for the score screen.
/// </summary>
[System.Serializable]
public class score : MonoBehaviour {
[System.NonSerialized]
public static int points;

public virtual void Start() {
	// Each game, also one begun by PlayAgain, starts at 0.
	points=0;
}

public virtual void Update() {
	PlayerPrefs.SetInt("score", points);
}
}
