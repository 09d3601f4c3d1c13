using UnityEngine;
public class Explode : MonoBehaviour {
	public GameObject explosion;
	public float explosionRadius = 10.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision collision){
		// Only a collision with a Player-tagged object sets it off; the mine then removes itself.
		if(collision.gameObject.tag == "Player"){
			AudioSource.PlayClipAtPoint(audio.clip, transform.position);
			Instantiate(explosion, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
	}
}
