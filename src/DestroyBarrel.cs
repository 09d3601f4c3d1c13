/*
 * Barrel pickup that plays its sound on the first trigger contact. If that contact is the player,
 * it spawns a floating money label above the car and adds score and points, with the amount set by
 * the stored ScoreBoost level. The barrel destroys itself 0.3 seconds after being touched.
 */
using UnityEngine;

public class DestroyBarrel : MonoBehaviour {

    public TextMesh money;

    /// <summary>
    /// Set on the first trigger, so the sound and the reward happen once even if more colliders
    /// enter before the barrel is removed.
    /// </summary>
    bool isHit;

    private ScoreManager _scoreManager;
	// Use this for initialization
	void Start () {
        _scoreManager = FindObjectOfType<ScoreManager>();	
	}

    void OnTriggerEnter(Collider other)
    {
        if (!isHit) {
            audio.Play();
            isHit = true;

            if (other.gameObject.tag == "Player") {
                PlayerHit(other); 
            }
        }

        // Scheduled on every trigger entry, even after isHit is set; the first timer to fire
        // destroys the object.
        Invoke("RemoveBarrel", 0.3f);
       
    }

    void RemoveBarrel()
    {
        Destroy(gameObject);
    }

    void PlayerHit(Collider other)
    {
        // Label spawn point: one unit above the car and one unit further along world Z.
        Vector3 SpawnAtCar = new Vector3(other.transform.position.x, other.transform.position.y + 1, other.transform.position.z + 1);


        // ScoreBoost 1, 2 and 3 give 100, 150 and 200. Any other stored value, including 0 when
        // the key was never saved, gives 50.
        if (PlayerPrefs.GetInt("ScoreBoost") == 1) {


            // The referenced TextMesh is changed before Instantiate copies it, so the spawned
            // label shows the new amount.
            money.text = "$100";
            Instantiate(money, SpawnAtCar, other.transform.localRotation);
            _scoreManager.AddScore(100);
            _scoreManager.AddPoints(100);

        } else if (PlayerPrefs.GetInt("ScoreBoost") == 2) {


            money.text = "$150";
            Instantiate(money, SpawnAtCar, other.transform.localRotation);
            _scoreManager.AddScore(150);
            _scoreManager.AddPoints(150);

        } else if (PlayerPrefs.GetInt("ScoreBoost") == 3) {


            money.text = "$200";
            Instantiate(money, SpawnAtCar, other.transform.localRotation);
            _scoreManager.AddScore(200);
            _scoreManager.AddPoints(200);

        } else {

            money.text = "$50";
            Instantiate(money, SpawnAtCar, other.transform.localRotation);
            _scoreManager.AddScore(50);
            _scoreManager.AddPoints(50);

	}

    }

}
