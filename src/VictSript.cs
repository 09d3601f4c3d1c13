using UnityEngine;

/// <summary>
/// Reloads the current level, or returns to the first scene at index 0.
/// </summary>
public class VictSript : MonoBehaviour {
	

	public void Restart(){
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Menu(){
		Application.LoadLevel(0);
	}
	
}
