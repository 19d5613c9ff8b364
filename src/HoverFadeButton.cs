/*
 * A GUI texture button that fades its alpha toward 0.5 while hovered and 0.2 otherwise. Holding
 * the left mouse button while hovering loads scene 3, and holding Escape quits the application.
 */
using UnityEngine;

[System.Serializable]
public class HoverFadeButton : MonoBehaviour
{
	public float OpacityMode = 0.2f;
   public float FadeSmooth = 3f;

   public void Start(){
   	OpacityMode = 0.2f;
   }

   public void OnMouseOver(){
   	   OpacityMode = 0.5f;
       if (Input.GetMouseButton(0) ) {
           Application.LoadLevel(3);
       }
   }

   public void OnMouseExit(){
       OpacityMode = 0.2f;
   }
	// Update is called once per frame
	public void Update () {
	 	Color newColor = guiTexture.color;
	 	// Each frame moves alpha a fraction of the remaining gap toward OpacityMode, so the fade
	 	// eases in instead of jumping.
	 	newColor.a = Mathf.Lerp(newColor.a, OpacityMode, Time.deltaTime * FadeSmooth);
	 	guiTexture.color = newColor;
	 	
	 	if(Input.GetKey ("escape")){
	 		Application.Quit ();
	 	} 

	}//update
}//class
