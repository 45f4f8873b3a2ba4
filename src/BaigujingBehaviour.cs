/*
 * Baigujing runner: Start lowers a height offset and tints Baigujing_01 grey before base setup;
 * Attack clones an effect at an offset from the runner, detaches it, then drives it with
 * ForwardBall.
 */
using UnityEngine;

public class BaigujingBehaviour : RunnerBehaviour {

    protected void Start () {
		bip01HighDif = 0.135f;
		Color color = new Color(0.43f, 0.43f, 0.43f);
		this.transform.FindChild("Baigujing_01").renderer.material.color = color;
		
		base.Start();
	}
	
	protected void Attack() {
		Vector3 pisition = this.transform.position;
		GameObject effectOri = effectGo.transform.Find( "Effect_Prop_BaiGuJing_01" ).gameObject;
		GameObject clone = Instantiate(effectOri, pisition, pathRunner.transform.rotation) as GameObject;
		clone.SetActive(true);
		clone.transform.parent = this.transform;
		clone.transform.localPosition = new Vector3(0, 0.2f, -1);
		clone.transform.parent = null;
		StartCoroutine(ForwardBall(clone));
	}
}
