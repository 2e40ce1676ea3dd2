/*
 * Draws a Show Ads button; a click label appears at the top-left only on the frame the button is
 * clicked.
 */
using UnityEngine;

public class showAd: MonoBehaviour  {

	public virtual  void Start(){
		
	}
	
	public virtual  void Update(){
		
	}
	
	public virtual  void OnGUI(){
  	if (GUI.Button(new Rect(50, 50, 200, 200), "Show Ads"))   
	    GUI.Label(new Rect(0, 0, 100, 100), "click" );
		
	}
}
