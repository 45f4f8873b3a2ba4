using UnityEngine;

/// <summary>
/// Makes visible pickup children fly toward the runner while the gourd is held.
/// </summary>
public class Peach : MonoBehaviour
{
    private GameObject runnerBip01;
	void Awake () {
		
	}
	
	// Use this for initialization
	void Start ()
    {
        runnerBip01 = GameObject.Find(RunnerBehaviour.bip01Str);
	}
	
	// Update is called once per frame
	void Update () {
	    if(renderer.isVisible && RunnerBehaviour.propList.ContainsKey(RunnerBehaviour.propPrefix+(int)Common.DAOJU_TYPE.DAOJU_YINYANGHULU))
	    {
	        Vector3 subVec = transform.position - runnerBip01.transform.position;
	        // Homing only works within 12 units and stops while the run is stopped.
	        if(Mathf.Abs(subVec.magnitude) <= 12 && !RunnerBehaviour.isStop)
	        {
	            foreach(Transform transPeach in transform)
	            {
	                if(transPeach.gameObject.activeSelf)
	                {
	                    transPeach.LookAt(runnerBip01.transform);
	                    transPeach.Translate(Vector3.forward * 15 * Time.deltaTime);
	                }
	            }
	        }
	    }
	}
}
