using UnityEngine;


[System.Serializable]
public class beeEnemy : MonoBehaviour {
public int uvAnimationTileX = 24;
public int uvAnimationTileY = 1;
public float framesPerSecond = 10.0f;
private float randomHeight;
public float flyingSpeed;
public float varies;
public GameObject explosion;
public Texture[] beeTexturesPack;


public virtual void Start() {
		// Offset of 0 to 1 added to the 1.5 base height.
		randomHeight= Random.Range(0.0f, 1.0f);
		Texture randomtexture=beeTexturesPack[ Random.Range(0, beeTexturesPack.Length)];
		GetComponent<Renderer>().material.mainTexture = randomtexture;
		// Only the texture already assigned to the material is used after this.
		for (int i = 0;i <= beeTexturesPack.Length - 1;i++) {
			beeTexturesPack[i]= null; //Assigning Null to all beeTexturepack Texture sets
		}
   }

public virtual void Update() {
		transform.Translate((flyingSpeed*Time.deltaTime), 0, 0);
		// Height stays between about 0.5 and 3.5: offset 0..1 plus 1.5 plus a sine in -1..1;
		// varies stretches the wave period.
		var currentHeight = randomHeight+1.5f+Mathf.Sin(Time.timeSinceLevelLoad/varies+Random.Range(-0.001f,0.003f));
		var  beePosition = transform.position;
		beePosition.y=currentHeight;
		transform.position=beePosition;
		//this is important to destroy the enemy who has left the screen
		if (transform.position.x<=-2){
		Destroy (gameObject);
		}
		
		//spriteAnimation
		int index = (int)(Time.time * framesPerSecond);
		// With 24x1 tiles at 10 fps, at t = 3.7 the index is 37 % 24 = 13, so the offset x is
		// 13/24.
		index =index% (uvAnimationTileX * uvAnimationTileY);
		
		// Size of every tile	
        var size = new Vector2( 1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY );
		
		// split into horizontal and vertical index
		var uIndex = index % uvAnimationTileX;
		var vIndex = index / uvAnimationTileX;
		
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		var offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		
		GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", offset);
		
		GetComponent<Renderer>().material.SetTextureScale ("_MainTex", size);		
	}

public virtual void OnTriggerEnter(Collider incoming) {
		//makes the enemy bee bomb
		if(incoming.gameObject.name.Contains("greenBall") && !incoming.gameObject.name.Contains("greenBallSpecial")){
		Destroy (gameObject);
		Instantiate(explosion, transform.position, transform.rotation);
		Destroy(incoming.gameObject);
		score.points+=10;
		} else if(incoming.gameObject.name.Contains("greenBallSpecial")){
			Destroy (gameObject);
			Instantiate(explosion, transform.position, transform.rotation);
			score.points+=30;
		}

	}		

}
