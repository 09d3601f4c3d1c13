/*
 * Scales the bar's height each physics step by its parent's PlayerHealth value, so a health of 0.5
 * halves the height recorded at Start.
 */
using UnityEngine;

public class PlayerHealthBar : MonoBehaviour {

	float healthBarY;
    PlayerHealth car;
	float health;
	// Use this for initialization
	void Start () 
    {
		healthBarY = transform.localScale.y;
        car = transform.parent.GetComponent<PlayerHealth>();
	}
	
	void FixedUpdate () {

        // Gets health of car.
        float health = car.GetHealth();

		if(healthBarY > 0.1)
		{
			transform.localScale = new Vector3(transform.localScale.x,(healthBarY * health),transform.localScale.z);
		}
	}
}
