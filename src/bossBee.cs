/*
 * Runs a boss that animates through a sprite sheet, fires fireballs on a timer, and loses health
 * to green balls until it explodes. health is static, so every bossBee shares one value, and
 * bossBeehealthDisplay reads it directly. A hit flashes the boss red, and Update fades the color
 * back toward white a little each frame.
 */
using UnityEngine;

[System.Serializable]
public class bossBee : MonoBehaviour {
public int uvAnimationTileX = 24;
public int uvAnimationTileY = 1;
public float framesPerSecond = 10.0f;
private float randomHeight;
public float varies;
public GameObject fireball;
public GameObject explosion;
public Texture[] beeTexturesPack;
[System.NonSerialized]
public static int health;


public virtual void Start() {
		health =40;
		// The first shot comes one second after Start, then one every two seconds until the object
		// is destroyed.
		InvokeRepeating("shootFireball",1,2);
		randomHeight= Random.Range(0.0f, 1.0f);
        Texture randomtexture=beeTexturesPack[ Random.Range(0, beeTexturesPack.Length)];
        GetComponent<Renderer>().material.mainTexture = randomtexture;
        for (int i = 0;i <= beeTexturesPack.Length - 1;i++) {
            beeTexturesPack[i]= null; //Assigning Null to all beeTexturepack Texture sets
        }
		
		}
		
public virtual void shootFireball() {
		// The spawn point ignores the boss's own position: x is fixed, and y is random between
		// 1.18 and 2.28.
		var fireballPosition = new Vector3();
		fireballPosition.x = 7.06f;
		fireballPosition.y = Random.Range(1.18f, 2.28f);
		Instantiate(fireball, fireballPosition, Quaternion.identity);

		}

public virtual void Update() {
		if (health <= 0) {
			Destroy(gameObject);
			// Destroy takes effect at the end of the frame, so transform is still valid for
			// placing the explosion here.
			Instantiate(explosion, transform.position, transform.rotation);
			}	
		
		GetComponent<Renderer>().material.color = Color.Lerp (GetComponent<Renderer>().material.color,Color.white,Time.deltaTime);
		//spriteAnimation
		int index = (int)(Time.time * framesPerSecond);
		// Example: with 24 by 1 tiles at 10 frames per second, Time.time 3.25 gives 32, which
		// wraps to 8, so uIndex is 8, vIndex is 0, and the offset x is 8/24.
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
		if(incoming.gameObject.tag=="greenBall"){		                     
					
			                     Instantiate(explosion, transform.position, Quaternion.identity);
                   		         Destroy(incoming.gameObject);                    
                   	         	 score.points+=10;
                   	         	 health--;
								// A hit turns the boss red; Update fades it back to white.
								GetComponent<Renderer>().material.color = Color.red;
			}		else if(incoming.gameObject.tag == "greenBallSpecial") {
									Instantiate(explosion, transform.position, Quaternion.identity);
                     		         Destroy(incoming.gameObject);
                     	         	 score.points+=30;
									// A special ball costs two health and is destroyed as well,
									// but it does not flash the boss red.
									health=health-2;
									
							}

					}
		
}
