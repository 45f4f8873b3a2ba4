/*
 * Monkey runner built on RunnerBehaviour. It toggles a stick effect with the battle state and, on
 * attack, spawns a projectile cloned from effectGo that ForwardBall then moves.
 */
using UnityEngine;

public class HouziBehaviour : RunnerBehaviour {

	public GameObject gunziEffect;
	
	protected  void Start () {
		base.Start ();

		gunziEffect.SetActive (false);

		//变灰度
		Color gray=new Color(0.44f,0.44f,0.44f);
		// Tints the model's material a mid grey, 0.44 per channel.
		transform.FindChild("Houzi_01").renderer.material.color =gray;
	}
	
	protected  void Update () {
		base.Update ();
		//停止游戏隐藏
		if (!ifBattling) {
			gunziEffect.SetActive (false);
		}
	}
	
	protected void Attack()
	{
		// Shown only while isStop is false; Update hides it again once battling ends.
		if (!gunziEffect.activeSelf && !isStop) {
			gunziEffect.SetActive (true);
		}

		AnimatorStateInfo info=animator.GetCurrentAnimatorStateInfo(0);
		Quaternion ballQuarternion = Quaternion.identity;

		GameObject itemRef = effectGo.transform.Find ("Effect_Prop_HouZi_01").gameObject;
		GameObject gobj = Instantiate (itemRef, transform.position, pathRunner.transform.rotation) as GameObject;
		gobj.SetActive (true);
		gobj.transform.parent = transform;
		// Placed 0.2 up and 3 back in the runner's local space, then unparented so it stops
		// following the runner.
		gobj.transform.localPosition = new Vector3 (0, 0.2f, -3);
		gobj.transform.parent = null;
		
		StartCoroutine(ForwardBall(gobj));
	}
	
	public override void FailtoRun(){
		base.FailtoRun ();
		
		if (ifBattling) {
			gunziEffect.SetActive (false);
		}
	}
}
