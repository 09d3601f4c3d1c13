/*
 * When the player enters this trigger, drops a ball at dropSpot and plays the attached audio, then
 * optionally removes itself a tenth of a second later.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class PowerUp : MonoBehaviour {

	public GameObject ball;
	public Transform dropSpot;
	public bool removeAfterHit=true;
	void OnTriggerEnter(Collider collision){
		audio.Play ();
		if (collision.gameObject.tag=="Player"){
			Instantiate (ball,dropSpot.position,Quaternion.identity);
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
