/*
 * Empty component whose only effect is its entry in the component menu.
 */
using UnityEngine;


[AddComponentMenu("Scripts/SceneManager Demo/MainMenu")]
public class MenuMain : MonoBehaviour
{
}
