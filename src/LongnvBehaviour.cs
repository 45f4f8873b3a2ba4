/*
 * Sets up one runner character. Start sets the bone name and height offset fields, tints the model
 * grey, then runs the base Start. Attack fires a forward-moving ball from one unit above the
 * runner.
 */
using UnityEngine ;

public class LongnvBehaviour:RunnerBehaviour{
	protected  void Start(){
	  bip01Str="Bip001";
	  bip01HighDif=-0.027f;	


    	Color longnvColor =new Color(0.43f,0.43f,0.43f);
        transform.FindChild("LongNv_01").renderer.material.color =longnvColor;
	  base.Start();

		
	}
	
	
	protected void Attack() 
	{
		AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
		
		Vector3 temVec =transform.position;
		temVec.y = temVec.y+1f;
		
		
		Quaternion quaternion =Quaternion.identity;
		GameObject efectForm = effectGo.transform.Find("Effect_Prop_LongNv_01").gameObject;
		GameObject forwardBall = (GameObject)Instantiate(efectForm, temVec, pathRunner.transform.rotation);
		forwardBall.SetActive(true);
		StartCoroutine(ForwardBall(forwardBall));
    }
	
}
