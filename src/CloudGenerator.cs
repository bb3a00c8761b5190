using UnityEngine;

/// <summary>
/// Moves its own y to a random cloud height, spawns a copy of prefab1 there, then drops back to 2.7
/// and may flip the copy on each axis.
/// </summary>
[System.Serializable]
public class CloudGenerator : MonoBehaviour {
public GameObject prefab1;
public float instantiateSpeed = 1;
public float startDelay = 3;

public virtual void Start() {
    // First spawn comes after startDelay seconds, then one every instantiateSpeed seconds.
    InvokeRepeating("newOne", startDelay, instantiateSpeed);
}

public virtual void newOne() {

// Each cloud gets a height between 2.62 and 4.00.
float  randomValueOfCloud = Random.Range (2.62f, 4.00f);
Vector3  cloudLocation = transform.position;
cloudLocation.y=randomValueOfCloud;
transform.position=cloudLocation;



    GameObject cloud = (GameObject)Instantiate(prefab1, transform.position, transform.rotation);

// The generator is moved back to y = 2.7 after every spawn.
float heightCorrectingValue = 2.7f;
Vector3 generatorLocation = transform.position;
generatorLocation.y=heightCorrectingValue;
transform.position=generatorLocation;

float randomValueOfX = cloud.transform.localScale.x* (Random.Range (0, 2) * 2 - 1);
Vector3  randomValueOfXscale = cloud.transform.localScale;
randomValueOfXscale.x=randomValueOfX;
cloud.transform.localScale=randomValueOfXscale;

float randomValueOfY = cloud.transform.localScale.y* (Random.Range (0, 2) * 2 - 1);
Vector3  randomValueOfYscale = cloud.transform.localScale;
randomValueOfYscale.y=randomValueOfY;
cloud.transform.localScale=randomValueOfYscale;



}
}
