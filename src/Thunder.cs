/*
 * Turns on the child thunder emitter once the object is visible and near the runner, pauses and
 * resumes its particles with the runner's pause state, and hides itself once they stop.
 */
using UnityEngine;

public class Thunder : MonoBehaviour {
	private GameObject emitter;
	private bool isShow = false;
	
	// Use this for initialization
	void Start () {
		emitter = transform.FindChild("Thunder_Emitter_01").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		//根据距离显示
		if(renderer.isVisible == true && isShow == false ){
			// The trigger distance grows with speed: if INIT_SPEED plus accCount is 11, the
			// emitter turns on within 17 units.
			if(Mathf.Abs( (transform.position - RunnerBehaviour.pathRunner.transform.position).magnitude ) < ( ArenaConstant.INIT_SPEED + RunnerBehaviour.accCount - 1 ) * 1.7f){
				emitter.SetActive(true);
				isShow = true;
			}
		}
		
		if(isShow == true && !emitter.particleSystem.isPaused && RunnerBehaviour.ifPause){
			//暂停
			emitter.particleSystem.Pause();
		}
		
		
		if(isShow == true && emitter.particleSystem.isPaused && !RunnerBehaviour.isStop && !RunnerBehaviour.ifPause){
			//运动
			emitter.particleSystem.Play();
		}
		
		// This needs isShow, so an emitter that was never turned on does not hide the object.
		if(emitter.particleSystem.isStopped && isShow == true ){
			this.gameObject.SetActive(false);
		}
	}
}
