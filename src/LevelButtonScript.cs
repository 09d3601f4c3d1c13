/*
 * Level-select button that shows a lock and disables its collider until the saved MaxLevel reaches
 * its level number. When clicked, it loads the scene named "Scene" followed by that number.
 */
using UnityEngine;

public class LevelButtonScript : MonoBehaviour
{

    public GameObject Lockicon;

    public int level = 1;

    public BoxCollider col;
    // Use this for initialization
    void Start()
    {
        // MaxLevel defaults to 0 when never saved, so on a fresh save every button fails this
        // check.
        if (level <= PlayerPrefs.GetInt("MaxLevel", 0)) {
            Lockicon.SetActive(false);
            col.enabled = true;
        } else {
            Lockicon.SetActive(true);
            col.enabled = false;

        }


        // Level 1 is always unlocked, overriding the result above.
        if (level == 1) {
            Lockicon.SetActive(false);
            col.enabled = true;
        }

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Clicked()
    {
        // For example, level 3 loads "Scene3".
        Application.LoadLevel("Scene" + level);
    }
}
