using UnityEngine;

public class TriggerPlane : MonoBehaviour {
		public MovePlane Plane;
	public bool removeAfterHit=true;

	void OnTriggerEnter(Collider collision){

		if (collision.gameObject.tag=="Player"){
			Plane.SendPlane();
			// Plays on this trigger's own AudioSource after the plane is sent.
			audio.Play();

			if (removeAfterHit){
				Invoke ("DestroyTarget", 0.1f);
			}
	
		
		}

		
	}

	void DestroyTarget(){
		Destroy (gameObject);	
	}

}
