/*
 * When this object hits another object tagged Ball, blasts it away from the first contact point
 * with a fixed force of 1000 and a radius of 100.
 */
using UnityEngine;

public class ballMovement : MonoBehaviour {
	



	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	

	}

	void OnCollisionEnter( Collision collision){
		if (collision.gameObject.tag == "Ball")
		{
		collision.gameObject.rigidbody.AddExplosionForce(1000, collision.contacts[0].point, 100);
		Debug.Log ("hit");
		}
		
		
	}
}
