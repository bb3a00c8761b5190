using UnityEngine;

[System.Serializable]
public class groundTileGenerator : MonoBehaviour {
public GameObject tile1;
public GameObject tile2;
public GameObject tile3;
public GameObject tile4;
public GameObject tile5;
private GameObject generatedTile;
private int emptyCount;

public float instantiateSpeed = 1;
public float startDelay = 3;

public virtual void Start() {
	generatedTile=tile1;
    
	InvokeRepeating("newOne", startDelay, instantiateSpeed);
}


public virtual void newOne() {
	// Integer Range excludes 11, so values run 0 to 10; 0 matches no case and reuses the previous
	// tile, tile1 at first.
	int randomValueOfGround = Random.Range(0, 11);
	switch (randomValueOfGround) {
	// tile1 takes 4 of the 11 values and tile2 takes 3, so plain ground is most common.
	case 1:
		generatedTile=tile1;
		break;
	case 2:
		generatedTile=tile2;
		break;
	case 3:
		generatedTile=tile1;
		break;
	case 4:
		generatedTile=tile2;
		break;
	case 5:
		generatedTile=tile1;
		break;
	case 6:
		generatedTile=tile2;
		break;
	case 7:
		generatedTile=tile1;
		break;
	case 8:
		generatedTile=tile3;
		break;
	case 9:
		generatedTile=tile4;
		break;
	case 10:
		generatedTile=tile5;
		// Counts tile5 picks across calls, and other tiles do not reset the count.
		emptyCount++;
		break;
	}
	// every second empty tile is replaced by ground
	
	if(emptyCount>=2){
		generatedTile=tile1;
		emptyCount=0;
	}
	
	Instantiate(generatedTile, transform.position, transform.rotation);

}
}
