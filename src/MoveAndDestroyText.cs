using UnityEngine;

public class MoveAndDestroyText : MonoBehaviour
{

    /// <summary>
    /// Seconds before the floating text is destroyed.
    /// </summary>
    private float timer = 5;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;

        if (timer <= 0)
            Destroy(gameObject);

    }
}
