/*
 * Hit effect for a projectile: on touching a collider tagged Enemy, it clones the named child of
 * the scene's "Effect" object, attaches it to that enemy, and destroys it after 0.5 s.
 */
using UnityEngine;

public class BaigujingFarAttack : MonoBehaviour {

	private GameObject effect;
	public string effectName = "Effect_Prop_Bomb_02";
	
	// Use this for initialization
	void Start () {
		effect = GameObject.Find("Effect");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag.Equals("Enemy")) {
			GameObject effectOri = effect.transform.Find( effectName ).gameObject;
			GameObject newObject = Instantiate( effectOri, gameObject.transform.position, effectOri.transform.rotation ) as GameObject;
			newObject.transform.parent = other.gameObject.transform;
			newObject.SetActive(true);
			Destroy(newObject, 0.5f);
		}
	}
}
