/*
 * Plane that starts its flight animation on request, spawns a car at its own position, and starts
 * or stops its engine sound.
 */
using UnityEngine;

public class MovePlane : MonoBehaviour
{
    public GameObject Car;

    private Animator _anim;

    // Use this for initialization
    void Start()
    {
        _anim = GetComponent<Animator>();
    }

    void DropCar()
    {
        // The car spawns with identity rotation, whatever the plane's orientation.
        Instantiate(Car, transform.position, Quaternion.identity);
        
    }

    public void SendPlane()
    {
        _anim.SetTrigger("TriggerPlane");
    }

    public void EnginePlay()
    {
        // The check keeps repeated calls from restarting the clip from the beginning.
        if (!audio.isPlaying)
            audio.Play();

    }

    public void EngineStop()
    {
        if(audio.isPlaying)
            audio.Stop();
    }
}
