/*
 * Sizes a health bar's frame and bar from the screen width. Each frame it hides both while the
 * shared bossBee.health is zero or below; otherwise it shows them and scales the bar to the
 * health.
 */
using UnityEngine;

[System.Serializable]
public class bossBeehealthDisplay : MonoBehaviour {
public GUITexture healthbar;
public float width;

public virtual void Start() {
	width=Screen.width/4.562f;
 Rect frameInset=GetComponent<GUITexture>().pixelInset;
 frameInset.width=width;
 frameInset.height=width/4;
 GetComponent<GUITexture>().pixelInset=frameInset;
 Rect barInset=healthbar.pixelInset;
 barInset.width=width;
 barInset.height=width/4.3f;
 barInset.x=width/5.752f;
 healthbar.pixelInset=barInset;
 // Health is set to zero, so the display starts hidden until a boss sets it above zero.
 bossBee.health=0;

}

public virtual void Update() {
	
	if(bossBee.health<=0){
	Color frameColor=GetComponent<GUITexture>().color;
	frameColor.a=0;
	GetComponent<GUITexture>().color=frameColor;
	Color barColor=healthbar.color;
	barColor.a=0;
	healthbar.color=barColor;
	}
	else {
	Color frameColor=GetComponent<GUITexture>().color;
	frameColor.a=1;
	GetComponent<GUITexture>().color=frameColor;
	Color barColor=healthbar.color;
	barColor.a=1;
	healthbar.color=barColor;
	Rect barInset=healthbar.pixelInset;
	// Full health of 40 spans the whole width; for example, health 20 gives half the width.
	barInset.width=bossBee.health*(width/40);
	healthbar.pixelInset=barInset;
	}

}
}
