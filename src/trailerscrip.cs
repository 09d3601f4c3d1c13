using UnityEngine;

public class trailerscrip : MonoBehaviour {


	public UIWidget root;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void ButtonPressed(){
		// Sets alpha close to zero, so the widget is almost invisible but not fully hidden.
		root.alpha = 0.01f;
	}
}
