 /*
  * On the first Player contact, plays its sound, sends ResetHealth to the player and destroys
  * itself 0.3 seconds later.
  */
 using UnityEngine;
public class HealthPowerUp : MonoBehaviour {
	private bool isHit;
	// Use this for initialization
	void Start () {
	}
	
	private void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player" && !isHit){
			audio.Play();
			// Blocks repeat triggers during that delay.
			isHit = true;
			other.gameObject.SendMessage("ResetHealth");
			Invoke("RemoveBarrel", 0.3f);
		}
	}
	
	private void RemoveBarrel(){
		Destroy(gameObject);
	}
	
	private void ResetColor(){
		Debug.Log("Message Recieved");
	}
}
