/*
 * Each physics step, stretches this bar's height by the parent's Health value and turns it red
 * once that value is 0.25 or less.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour {
	private float healthBarY;
	private Health car;
	
	// Use this for initialization
	void Start () {
		// Starting height, kept so each step scales from it rather than compounding.
		healthBarY = transform.localScale.y;
		car = transform.parent.GetComponent<Health>();
	}
	
	void FixedUpdate () {
		float amt = car.GetHealth();
		if(healthBarY > 0.1){
			transform.localScale = new Vector3(transform.localScale.x, healthBarY * amt, transform.localScale.z);
		}
		if(amt <= 0.25){
			renderer.material.color = Color.red;
		}
	}
}
