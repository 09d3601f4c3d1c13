/*
 * Tracks the player's health, which is read from the scene manager at start. Each trigger contact
 * with an Enemy or Dropcar object spawns a flare and subtracts a fixed damage amount. Once health
 * reaches zero, it tells the scene manager and breaks the object into physics debris.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
		public Rigidbody[] bits;
		public GameObject explosion;
		public GameObject flare;
		public float force = 1f;
		public float originRadius = 1f;
		public float explosionRadius = 1f;

		private float _health;
		private float _starthealth;
		private float _playerDamage=1;

		private AudioSource _audio;
		private MySceneManager _sceneManager;

		void Start ()
		{
				_sceneManager = FindObjectOfType<MySceneManager> ();
				_playerDamage = _sceneManager.PlayerDamage;
				_starthealth = _sceneManager.playerHealth;
				_health = _sceneManager.playerHealth;
			_audio = GetComponent<AudioSource> ();
		}

		void LateUpdate ()
		{
				// This runs each frame after Update, so several hits taken in one frame are summed
				// before this test, and the Destroy in Explode stops it on later frames.
				if (_health <= 0) {
						_health = 0;
						if (_sceneManager) { // if the prefab has been removed by the user, scenemanager can't be found.
								_sceneManager.PlayerIsDead ();
						}
						Explode ();
				}
		}

		void Explode ()
		{
			// PlayClipAtPoint plays the clip on a temporary object, so the sound outlives the
			// Destroy at the end of this method.
			AudioSource.PlayClipAtPoint (_audio.clip, transform.position);
				// Debris spawns around a point 2 units right of and above the player, scattered
				// within originRadius.
				Vector3 loc = new Vector3 (transform.position.x + 2, transform.position.y + 2, transform.position.z);
				Instantiate (explosion, transform.position, Quaternion.identity);
		
				foreach (Rigidbody rb in bits) {
						Rigidbody bit = Instantiate (rb, loc + Random.insideUnitSphere * originRadius, Random.rotation) as Rigidbody;
						bit.AddExplosionForce (force, transform.position, explosionRadius);
				}
		
				Destroy (gameObject);
		}

		void ApplyDamage (float damage)
		{
				_health -= damage;
		}

		void OnTriggerEnter (Collider other)
		{
		if (other.gameObject.tag == "Enemy" || other.gameObject.tag == "Dropcar") {
						Instantiate (flare, other.gameObject.transform.position, other.gameObject.transform.localRotation);
						ApplyDamage (_playerDamage);
				}
		}
	
		public float GetHealth ()
		{
				// Returns the fraction of starting health left, so 3 left of 5 gives 0.6.
				return _health / _starthealth;
		}
	
		public int GetNumberOfCars ()
		{
				return _sceneManager.GetNumberOfEnemys ();
		}
	
		public void ResetHealth ()
		{
				_health = _starthealth;
		}
}
