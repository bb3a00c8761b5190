/*
 * Stretches this object's GUITexture pixel inset to the screen's width and height once, then
 * destroys this component so the work is not repeated.
 */
using UnityEngine;

[System.Serializable]
public class strechGuiTextureTofullScreen : MonoBehaviour {

public virtual void Start() {

		var width=Screen.width;
		Rect widthInset=GetComponent<GUITexture>().pixelInset;
		widthInset.width=width;
		GetComponent<GUITexture>().pixelInset=widthInset;
		var height=Screen.height;
		Rect heightInset=GetComponent<GUITexture>().pixelInset;
		heightInset.height=height;
		GetComponent<GUITexture>().pixelInset=heightInset;
		Destroy(this);
		}
}
