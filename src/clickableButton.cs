/*
 * Receives mouse presses on this object's collider but does nothing with them.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

[System.Serializable]
public class clickableButton : MonoBehaviour {

public virtual void OnMouseDown()
    {
    
     }

}
