/*
 * Handles main-menu clicks by raycasting from the camera on mouse release. playGame sets a flag
 * that makes OnGUI show a full-screen texture and load GamePlay, Exit quits, and any other hit
 * opens an external web page.
 */
using UnityEngine;

[System.Serializable]
public class mainMenuScript : MonoBehaviour {
public Camera cam;
public Texture2D helpTexture;
public bool displayLoading = false;

public virtual void Update() {
        RaycastHit hit = new RaycastHit();
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            // A release that hits no collider is ignored.
            if (!Physics.Raycast(ray, out hit)) return;
           
            if (hit.transform.name == "playGame")
            {
                displayLoading=true;

            }        

            else if (hit.transform.name == "Exit")
            {
                Application.Quit();
            }

            else {

              Application.OpenURL("https://play.google.com/store/apps/developer?id=LanneNor");
            }

        }
 }

public virtual void OnGUI() {
       if(displayLoading)
        {
          // The texture is drawn in the same OnGUI call that starts loading the scene.
          GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height),helpTexture );
          Application.LoadLevel("GamePlay");
        }

        }
}
