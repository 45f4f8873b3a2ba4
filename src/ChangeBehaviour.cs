/*
 * A RunnerBehaviour variant that sets a height offset and tints its ChangE_01 model grey before
 * the base Start runs. Attack spawns a copy of an effect prefab one unit above itself, rotated
 * like pathRunner, and hands it to ForwardBall.
 */
using UnityEngine;

public class ChangeBehaviour : RunnerBehaviour
{

	// Use this for initialization

	new void Start ()
    {
        //高度偏移
        bip01HighDif = -0.022F;
        Color c = new Color(0.43F, 0.43F, 0.43F);
        transform.FindChild("ChangE_01").GetComponent<Renderer>().material.color = c;
        base.Start();
    }

    protected void Attack()
    {
        
        AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);

        Vector3 fireballPosition = transform.position;
        fireballPosition.y += 1;
        Quaternion fireballRotation = Quaternion.identity;
        GameObject fireballPrefab = effectGo.transform.Find("Effect_Prop_ChangE_01").gameObject;
        
        GameObject fireball = Instantiate(fireballPrefab, fireballPosition, pathRunner.transform.rotation) as GameObject;
        fireball.SetActive(true);
        StartCoroutine(ForwardBall(fireball));
     }
}
