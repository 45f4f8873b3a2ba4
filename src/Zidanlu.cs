using UnityEngine;

/// <summary>
/// Spins the object 90 degrees per second around z.
/// </summary>
public class Zidanlu : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0f,0f,90f * Time.deltaTime);
	}
}
