/*
 * Points the camera at the next car every timescale seconds.
 */
using UnityEngine;

public class VictoryScreenSwich : MonoBehaviour {
	
	
	public Transform[] Cars;
	public AutoCam cam;
	public int timescale;
	
	private float lastSwitchTime;
	private int car=0;
	
	void Start () {
		lastSwitchTime = Time.time;
	}
	

	
	void Update () {
		if (lastSwitchTime+timescale < Time.time){
			
			car++;
			
			// The index wraps from 5 back to 0, so Cars needs at least six entries.
			if (car == 6){
				car = 0;
			}
			
			cam.SetTarget(Cars[car]);
			lastSwitchTime = Time.time;
		}
		
		
	}

}
