/*
 * Spins its object about Y at 90 degrees per second, independent of frame rate.
 */
using UnityEngine;

public class Hulu : MonoBehaviour {
	
	void Start () {
		
		
		
	}
	
	void Update () {
		
		transform.Rotate (0, 90*Time.deltaTime, 0);
		
	}
}
