/*
 * Scrolls the material's main texture offset at constant X and Y speeds over game time.
 */
using UnityEngine;

public class ScrollSript : MonoBehaviour {
	
	public float YSpeed;
	public float XSpeed;
	

	void Start () {
	
	}
	
	
	void Update () {
		renderer.material.mainTextureOffset =new Vector2(Time.time*XSpeed,Time.time*YSpeed);
	}
}
