using UnityEngine;

[System.Serializable]
public class fireball : MonoBehaviour {
public int uvAnimationTileX = 3;
public int uvAnimationTileY = 1;
public float framesPerSecond = 10.0f;
private float randomHeight;
public float flyingSpeed;
public float varies;
public GameObject explosion;
public Texture[] beeTexturesPack;
public Renderer mat;

public virtual void Start() {
		mat = GetComponent<Renderer>();
}

	
public virtual void Update() {
		transform.Translate((flyingSpeed*Time.deltaTime), 0, 0);
		//this is important to destroy the fireball once it has left the screen
		if (transform.position.x<=-2){
			Destroy (gameObject);
		}
		//spriteAnimation
		int index = (int)(Time.time * framesPerSecond);
		// With 3x1 tiles at 10 fps, at t = 2.45 the index is 24 % 3 = 0.
		index =index% (uvAnimationTileX * uvAnimationTileY);
		
		// Size of every tile	
        var size = new Vector2( 1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY );
		
		// split into horizontal and vertical index
		var uIndex = index % uvAnimationTileX;
		var vIndex = index / uvAnimationTileX;
		
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		var offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		
		mat.material.SetTextureOffset ("_MainTex", offset);
		
		mat.material.SetTextureScale ("_MainTex", size);
		
	}

public virtual void OnTriggerEnter(Collider incoming) {
		//makes the fireball bomb
		if(incoming.gameObject.tag == "greenBall") {
		Destroy (gameObject);
		Instantiate(explosion, transform.position, transform.rotation);
		Destroy(incoming.gameObject);
		score.points+=10;
		}
		else if(incoming.gameObject.tag == "greenBallSpecial") {
		Destroy (gameObject);
		Instantiate(explosion, transform.position, transform.rotation);
		score.points+=30;
		}

		}

}
