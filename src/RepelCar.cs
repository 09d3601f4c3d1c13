/*
 * On collision, logs and rotates the other object, then pushes its rigidbody away along the
 * direction from this object to it, scaled by repelForce.
 */
using UnityEngine;

public class RepelCar : MonoBehaviour {
	
	public float repelForce = 100f;	
	public float rotationForce = 25f;	

	void OnCollisionEnter(Collision col ){

				Debug.Log (col.transform.rotation.ToString ());
				
				col.transform.Rotate (col.transform.rotation.eulerAngles);
				
				Vector3 dir = col.rigidbody.transform.position - transform.position;
				col.rigidbody.AddForceAtPosition(dir.normalized * repelForce,transform.position);


	}
}
