using UnityEngine;

/// <summary>
/// Keeps the run's points, which the enemies add to b, under PlayerPrefs "score" for the score screen.
/// </summary>
[System.Serializable]
public class score : MonoBehaviour {
[System.NonSerialized]
public static int b;

public virtual void Start() {
	// Each game, also one begun by PlayAgain, starts at 0.
	b=0;
}

public virtual void Update() {
	PlayerPrefs.SetInt("score", b);
}
}
