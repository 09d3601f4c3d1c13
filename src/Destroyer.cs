/*
 * Obstacle that plays a sound on every collision. For objects tagged Player, Enemy or Ball, it
 * pushes them away from the first contact point, spawns an explosion there facing along the
 * contact normal, and sends them ApplyDamage with the configured amount.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Destroyer : MonoBehaviour {

    public GameObject explosionPrefab;
   
    private AudioSource _audio; 

    public float damage = 1;
    // Use this for initialization
    void Start()
    {
        _audio = GetComponent<AudioSource>();
    }

    void OnCollisionEnter(Collision collision) {

        _audio.Play();

        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "Enemy" || collision.gameObject.tag == "Ball") {
            if (collision.contacts.Length > 0) {
                ContactPoint contact = collision.contacts[0];

                // Turns the prefab's up axis to point along the surface normal at the contact.
                Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);

                Vector3 position = contact.point;

                // Force 1000 applied with a radius of 100 around the contact point.
                collision.rigidbody.AddExplosionForce(1000, position, 100);

                Instantiate(explosionPrefab, position, rotation);

                // DontRequireReceiver lets objects without an ApplyDamage method be hit without an
                // error; Health handles the message by subtracting the value from its hit points.
                collision.gameObject.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);

            }
        }
    }

}
