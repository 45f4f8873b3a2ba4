/*
 * Handles a projectile hit: on touching an "Enemy"-tagged collider it attaches a bomb effect to
 * the enemy for half a second and destroys itself.
 */
using UnityEngine;

public class HouziFarAttack : MonoBehaviour {
	
	GameObject effect;

	void Start () {
		
		effect = GameObject.Find ("Effect");
		
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter (Collider other)
	{
		// Colliders with any other tag are ignored.
		if (other.gameObject.tag.Equals ("Enemy")) {
			GameObject itemRef = effect.transform.Find ("Effect_Prop_Bomb_01").gameObject;
				GameObject bobj = Instantiate (itemRef, gameObject.transform.position, itemRef.transform.rotation) as GameObject;
				bobj.transform.parent = other.gameObject.transform;
				bobj.SetActive (true);
				Destroy (bobj, 0.5f);
			Destroy (gameObject);
		}
	}
}
