using UnityEngine;
/// <summary>
/// How much health an enemy has. Handles organising, exploding, damage taken.
/// </summary>
public class Health : MonoBehaviour
{
    // The bits of rubble to be broken off
    public Rigidbody[] bits;

    // Explosion prefab
    public GameObject explosion;

    public GameObject smallExplosion;
    // Hit points at start (% remaining calculated from this)

    public float _starthealth;

    // Current hit points remaining
    [SerializeField] private float _health;

    private float _damage;

    public TextMesh money;

    // Audio of a car exploding
    private AudioSource _audio;

    // The scene Manager (to add enemies & set global settings)
    private MySceneManager _sceneManager;

    private ScoreManager _scoreManager;

    // Settings for explosion
    public float force = 1;
    public float originRadius = 1;
    public float explosionRadius = 1;

    // Sets up components & settings
    void Start()
    {
        _sceneManager = FindObjectOfType<MySceneManager>();
        _scoreManager = FindObjectOfType<ScoreManager>();

        // Values are copied once from the scene manager, so later changes to it do not affect this
        // enemy.
        _damage = _sceneManager.PlayerDamage;

        _starthealth = _sceneManager.EnemyHealth;
        _health = _sceneManager.EnemyHealth;

        _audio = GetComponent<AudioSource>();

        // Every enemy registers on start; the level is won when the count falls back to zero in
        // RemoveEnemy.
        _sceneManager.AddEnemy();


    }

    // Update is called once per frame
    void Update()
    {
        // Death is checked each frame, not when damage is taken, so health may go below zero
        // first.
        if (_health <= 0) {

            Explode();
        }

    }

    // Destroys this object & spawns bits of rubble & explosion. Informs manager.
    void Explode()
    {
        AudioSource.PlayClipAtPoint(_audio.clip, transform.position);

        // Rubble gathers around a point offset by 2 on x and y, while the force comes from the
        // car's centre.
        Vector3 pos = new Vector3(transform.position.x + 2, transform.position.y + 2, transform.position.z);

        Instantiate(explosion, transform.position, Quaternion.identity);

        foreach (Rigidbody bit in bits) {
            // Apply rotation to make them uneven
            bit.rotation = Random.rotation;
            bit.transform.position = pos + Random.insideUnitSphere * originRadius;
            // Apply some explosion force
            bit.AddExplosionForce(force, transform.position, explosionRadius);
        }


        // Tells other components on this object to stop following before it is destroyed.
        gameObject.SendMessage("StopFollowing", SendMessageOptions.DontRequireReceiver);
        // Must run exactly once per enemy; Destroy takes effect at frame end, so this happens
        // within the frame.
        _sceneManager.RemoveEnemy();

        Destroy(gameObject);
    }


    // Called when a bullet hits this enemy
    void ApplyDamage(float damage)
    {
        // Take damage from received value
        _health -= damage;
    }

    // Player hit enemy trigger
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player") {

            // Each ram removes PlayerDamage hit points and pays out by ScoreBoost tier, the same
            // as barrels.
            _health -= _damage;

            Instantiate(smallExplosion, other.gameObject.transform.position, other.gameObject.transform.localRotation);

            switch (PlayerPrefs.GetInt("ScoreBoost")) {
                case 0:
                    _scoreManager.AddScore(50);
                    _scoreManager.AddPoints(50);
                    break;
                case 1:
                    _scoreManager.AddScore(100);
                    _scoreManager.AddPoints(100);
                    break;
                case 2:
                    _scoreManager.AddScore(150);
                    _scoreManager.AddPoints(150);
                    break;
                case 3:
                    _scoreManager.AddScore(200);
                    _scoreManager.AddPoints(200);

                    break;

                // An unexpected tier still deals damage but gives no reward.
                default:
                    break;


            }

        }
    }

    // Returns health in %
    public float GetHealth()
    {
        // Ratio from 0 to 1, not a percentage; a start health of 0 would divide by zero.
        return (_health / _starthealth);
    }

}
