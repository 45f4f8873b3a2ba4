/*
 * Drives a pet. Start tints its model a dark grey and caches the Effect container. Update freezes
 * the animator while paused, clears the attack flag when stopped or out of battle, and sets it
 * during battle. Attack acts only in the Attack state during battle. It replaces any earlier
 * projectile with a copy of the BlueFireball1Mobile effect aimed at the enemy's Bip001 bone, and
 * that copy is destroyed after 2 seconds.
 */
using UnityEngine;

public class Tuzi : MonoBehaviour {
	private Animator animator;
	GameObject normalAttack;
	private GameObject effect;
	
	public string roleChildName = "tuzi_01";
	
	// Use this for initialization
	void Start () {
		animator = gameObject.GetComponent<Animator>();	
		Color color = new Color(0.43f, 0.43f, 0.43f);
		transform.FindChild(roleChildName).renderer.material.color = color;
		effect = GameObject.Find("Effect");
	}
	
	// Update is called once per frame
	void Update () {
		if(RunnerBehaviour.ifPause){
			animator.enabled = false;
			return;
		}else{
			animator.enabled = true;
		}
		if(RunnerBehaviour.isStop || !RunnerBehaviour.ifBattling){
			if(animator.GetBool("attack"))
				animator.SetBool("attack",false);
			return;
		}
		
		if(RunnerBehaviour.ifBattling){
			animator.SetBool("attack",true);
		}
	}
	
	protected void Attack()
	{
		string attackName = "BlueFireball1Mobile";
		AnimatorStateInfo stateInfo = gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
		if(stateInfo.IsName("Base Layer.Attack") && RunnerBehaviour.ifBattling){
			if(normalAttack != null){
				DestroyObject(normalAttack);
			}
			
			GameObject attackEffect = effect.transform.Find(attackName).gameObject;
			// The copy is first parented beside the pet, so the local position below keeps the
			// pet's x at height 1.2. Moving it to the grandparent afterwards keeps that world
			// position.
			normalAttack = Instantiate(attackEffect,gameObject.transform.position,transform.rotation) as GameObject;
			normalAttack.transform.parent = transform.parent;
			normalAttack.SetActive(true);
			// FindWithTag returns one object tagged Enemy, so only that enemy is aimed at.
			normalAttack.GetComponent<EffectSettings>().Target = GameObject.FindWithTag("Enemy").transform.FindChild("Bip001").gameObject;
			
			normalAttack.transform.localPosition = new Vector3(transform.localPosition.x , 1.2f ,0f);
			normalAttack.SetActive(true);
			normalAttack.transform.parent = transform.parent.parent;
			DestroyObject(normalAttack,2.0f);
		}
	}
}
