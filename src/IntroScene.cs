/*
 * Shows one centred Start button over the whole screen with the assigned skin, and loads the
 * MainMenu scene when it is clicked.
 */
using UnityEngine;

public class IntroScene : MonoBehaviour {

	public float height;
	public float width;
	public float heightOffset;
	public GUISkin _buttonMain;
	Rect ButtonRect;
	// Use this for initialization
	void Start () 
	{
		// The button is centred once, from the screen size at startup.
		ButtonRect = new Rect((Screen.width/2) - (width /2), (Screen.height/2) - (height /2) , width, height);		
	}
	
	void OnGUI()
	{
		 GUI.skin = _buttonMain;
		 GUILayout.BeginArea(new Rect (0, 0,Screen.width,Screen.height));
		 
		if (GUI.Button(ButtonRect, "Start"))
		{
			Application.LoadLevel("MainMenu"); 
		}
		
		GUILayout.EndArea();
	}
}
