using UnityEngine;

public class CarGUI : MonoBehaviour {

	float height = 60;
	float width = 300;
	string message;
	Rect ButtonRect;
	// Use this for initialization
	void Start () 
	{
		ButtonRect = new Rect((Screen.width/2) - (width /2), (Screen.height/2) - (height /2) , width, height);		
	}
	
	void OnGUI()
	{
		// Nothing is drawn until the level is over.
		if (message == null)
			return;
		
		// The scene manager saves the result and goes back to the main menu.
		if (GUI.Button(ButtonRect, message))
		{
			FindObjectOfType<MySceneManager>().gameObject.SendMessage("ChangScreen"); 
		}
	}

	public void LevelWon()
	{
		message = "Level Complete";
	}

	public void LevelLost()
	{
		message = "Level Failed";
	}
}
