using UnityEngine;


/// <summary>
/// Registers under a custom path in the Add Component menu.
/// </summary>
[AddComponentMenu("Scripts/SceneManager Demo/Level")]
public class LastLevel : MonoBehaviour
{

  

    // Use this for initialization
    void Start()
    {
      
    }

   

}
