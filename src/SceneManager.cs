/*
 * Keeps the last scene's name and number in static fields, shared by every instance and kept
 * across level loads.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour {

    static int currentScene = 0;
    static string currentSceneName;

    public static void SetLastScene(string sceneName, int scene)
    {
        currentScene = scene;
        currentSceneName = sceneName;
    }

    public static int GetLastScene()
    { 
        return currentScene;
    }

    public static string GetLastSceneName()
    {
        return currentSceneName;
    }
}
