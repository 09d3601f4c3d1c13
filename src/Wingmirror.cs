/*
 * An empty behaviour whose Start and Update methods do nothing.
 */
using UnityEngine;

public class Wingmirror : MonoBehaviour {
	
	
	void Start () {
	
	}
	

	void Update () {
	
	}
}
