/*
 * Moves an enemy along its local x axis, cycles its main texture through enemyTex, and removes it
 * once it passes x of -2 or when a green ball collides with it.
 */
using UnityEngine;

[System.Serializable]
public class dragonEnemy : MonoBehaviour {
public Texture[] enemyTex;
public float animationSpeed;
public int runSize;
private float frame;
public float runSpeed;
public GameObject explosion;

public float varies;

public virtual void Update() {
		playAnimation ();
		transform.Translate((runSpeed*Time.deltaTime), 0, 0);	
		//this is important to destroy the enemy who has left the screen
		if (transform.position.x<=-2){
			Destroy (gameObject);
		}
		
}

public virtual void playAnimation() {
		// frame rounds to indexes 0 through runSize, so enemyTex needs at least runSize+1 entries;
		// for example, runSize 3 needs 4 textures.
		GetComponent<Renderer>().material.mainTexture = enemyTex[Mathf.RoundToInt(frame)];
		frame = frame + animationSpeed * Time.deltaTime;
        if(frame > (runSize)){
            frame = 0;
        }
     }

/// <summary>
/// Matching is by object name, not tag: a plain greenBall scores 10 and is destroyed, while a name
/// containing greenBallSpecial scores 30 and the ball is left alive.
/// </summary>
public virtual void OnCollisionEnter(Collision incoming) {
		//makes the enemy dragon bomb
		if(incoming.gameObject.name.Contains("greenBall") && !incoming.gameObject.name.Contains("greenBallSpecial")){
		Destroy (gameObject);
		Instantiate(explosion, transform.position, transform.rotation);
		Destroy(incoming.gameObject);
		score.points+=10;
		}
		else if(incoming.gameObject.name.Contains("greenBallSpecial")){
		Destroy (gameObject);
		Instantiate(explosion, transform.position, transform.rotation);
		score.points+=30;
		}

		} 
}
