using UnityEngine;

/// <summary>
/// An enemy variant built on Langren's fields and methods. ShotAttack, once blood is under
/// monsterBasicBlood, has a 1-in-4 chance to show a frost shield, which is made once and reused.
/// Attack does nothing while portalAttackTime is nonzero. In the NormalAttack state it removes the
/// previous projectile and chooses the next one.
/// </summary>
public class Xiabing : Langren {
	protected GameObject shield;
	
	// Use this for initialization
	protected void Start () {
		name = "虾兵";
		base.Start ();
		headImg = "xiabing_head";
	}
	
	protected void ShotAttack(){
		// Next(0,4) returns 0 to 3, so each call passes with a chance of 1 in 4.
		if(blood < StatConstant.monsterBasicBlood && ran.Next(0,4) == 0){
			if(shield == null){
				GameObject attackEffect = effect.transform.Find("FrostShield").gameObject;
				shield = Instantiate(attackEffect, transform.position, transform.rotation) as GameObject;
				shield.transform.parent = transform;
				shield.transform.localRotation = attackEffect.transform.localRotation;
				shield.transform.localPosition = new Vector3 (0f, 0.7f, 0f);
				shield.transform.localScale = new Vector3(1.4f,1.4f,1.4f);
				shield.SetActive(true);
			}else{
				shield.SetActive(true);
			}
		}
	}
	
	private void Attack()
	{
		if(portalAttackTime != 0){
			return;
		}
		Move();
		AnimatorStateInfo stateInfo = gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo (0);
		if(stateInfo.IsName("Base Layer.NormalAttack")){
			// This local Random hides the inherited ran within Attack.
			System.Random ran = new System.Random();
			if(normalAttack != null){
				DestroyObject(normalAttack);
			}

			// An active shield takes priority: it fires SuperAttack and is used up. Otherwise
			// there is a 1-in-3 sweep, then TrackAttack above level 1, then NormalAttack.
			if(shield != null && shield.activeSelf){
				SuperAttack();
				shield.SetActive(false);
			}else if(ran.Next (0,3) == 0){
				animator.SetTrigger("sweep");
			}else if(level > 1){
				TrackAttack();
			}else{
				NormalAttack();
			}
		}
	}
	
	protected void SuperAttack(){
		GameObject attackEffect = effect.transform.Find("Shot3").gameObject;
		// The Shot3 copy is kept in normalAttack and is not destroyed here; the next Attack in the
		// NormalAttack state removes it.
		normalAttack = Instantiate(attackEffect,transform.position ,transform.rotation) as GameObject;
		normalAttack.transform.parent = transform.parent;
		normalAttack.transform.localRotation = attackEffect.transform.localRotation;
		normalAttack.GetComponent<EffectSettings>().Target = oppositeTarget;
		normalAttack.transform.localPosition = new Vector3(transform.localPosition.x , 1.1f ,14f);
		normalAttack.SetActive(true);
	}
}
