using UnityEngine;

[System.Serializable]
public class moveObject : MonoBehaviour {
public float speed;
public  moveObject (){
		// Inspector values override this default of 0.5.
		speed=0.5f;
    
	}

public virtual void Update() {
        transform.Translate(new Vector3(-Time.deltaTime * speed, 0, 0));
		//this is necessary to destroy all the instantiated game objects
		if (transform.position.x < -7.3f){
		Destroy(gameObject);
		}
    }
}
