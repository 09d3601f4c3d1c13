/*
 * Pauses the game while the tutorial is shown, until TurnOn records it as seen; once it has been
 * seen, the tutorial destroys itself at start.
 */
using UnityEngine;

public class Tutscript : MonoBehaviour {
	
	void Start () {



		if (PlayerPrefs.GetInt("tutseen",0) == 0){
			Time.timeScale = 0;
		}else{
			Destroy(gameObject);
		}
		
	}
	
	
	void Update () {
		
	}
	
	public void TurnOn(){
		PlayerPrefs.SetInt("tutseen",1);
		Time.timeScale = 1.0f;
		Destroy(gameObject);
	}
}
