using UnityEngine;

public class TriggerPlane : MonoBehaviour {
		public MovePlane Plane;
	public bool removeAfterHit=true;

	void OnTriggerEnter(Collider collision){

		if (collision.gameObject.tag=="Player"){
			Plane.SendPlane();
			// Plays this trigger's clip on its own object, so removing the trigger does not cut it off.
			AudioSource.PlayClipAtPoint(audio.clip, transform.position);

			if (removeAfterHit){
				Invoke ("DestroyTarget", 0.1f);
			}
	
		
		}

		
	}

	void DestroyTarget(){
		Destroy (gameObject);	
	}

}
