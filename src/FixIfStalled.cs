/*
 * Shows the "RightCar" button only after the car's speed has stayed at or below a threshold for
 * longer than a wait time. Start sets that wait from a saved setting, makes the button call the
 * CarSelfRighting found in the scene, and hides it.
 */
using UnityEngine;

public class FixIfStalled : MonoBehaviour {
	
	float lastOkTime;
	CarSelfRighting fixCar;
	GameObject Button;
	float waitTime=15;
	float velocityThreshold =0.5f;
	public float width=20;
	// Use this for initialization
	void Start () {
		// FlipTime values 1, 2 and 3 give waits of 4, 3 and 2 seconds; any other value keeps 15.
		if(PlayerPrefs.GetInt("FlipTime")==1)
		waitTime=4;
		if(PlayerPrefs.GetInt("FlipTime")==2)
			waitTime=3;
		if(PlayerPrefs.GetInt("FlipTime")==3)
			waitTime=2;
		lastOkTime = Time.time;
		fixCar = FindObjectOfType<CarSelfRighting>();
		Button=GameObject.Find("RightCar");
		EventDelegate.Add(Button.GetComponent<UIEventTrigger>().onPress, fixCar.RightCar);
		Button.SetActive(false);
		Debug.Log(velocityThreshold);
	}
	
	// Update is called once per frame
	void Update () {
		if(rigidbody.velocity.magnitude > velocityThreshold)
			lastOkTime=Time.time;
		if(Time.time > (lastOkTime+waitTime))
			Button.SetActive(true);
		else
			Button.SetActive(false);
	}
	
	void RightCar(){
		transform.position += Vector3.up;
		transform.rotation = Quaternion.LookRotation(transform.forward);
	}
}
