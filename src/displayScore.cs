/*
 * Shows the last game's score and the best score, both read from PlayerPrefs, and stores the score
 * as the new best when it is higher. A button reloads the GamePlay scene.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

[System.Serializable]
public class displayScore : MonoBehaviour {
public TextMesh presentScore;
public TextMesh bestScore;

public virtual void Start() {
	// GetInt returns 0 for a missing key, so the first run shows zeros.
	var score =PlayerPrefs.GetInt("score");
	var best=PlayerPrefs.GetInt("bestScore");
	
if(score>best) {
    best=score;
    PlayerPrefs.SetInt("bestScore", best);
	}
	presentScore.text="Score :"+score;
	bestScore.text="Best Score :"+PlayerPrefs.GetInt("bestScore");

}

public virtual void Update() {

}

public virtual void OnGUI() {
	    if (GUI.Button(new Rect(Screen.width-180,Screen.height-100, 150, 80), "PlayAgain")){
       Application.LoadLevel("GamePlay");
		}
	}

}
