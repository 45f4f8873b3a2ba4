/*
 * Counts a buff down once per second on its label, starting from the label's own text, then
 * removes the buff and destroys its parent object.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class RefreshBuffTime : MonoBehaviour {

    //道具结束后的回调
    public delegate void delegateDestroyGameObject(Common.DAOJU_TYPE type);

    public static delegateDestroyGameObject delegateDestroy = null;

    public static RefreshBuffTime refreshBuffTime ;	

	void Start ()
	{
	    UILabel txt = gameObject.GetComponent<UILabel>();
        StartCoroutine(DestroyGameObjectForTime(txt, int.Parse(txt.text)));
	}

    public IEnumerator  DestroyGameObjectForTime(UILabel txt, int time)
    {
        while (time > 0)
        {
            txt.text = string.Empty + time;

            yield return new WaitForSeconds(1);
            time--;
        }
        // Only a negative start skips this block, since the loop otherwise exits at exactly 0.
        if (time == 0)
        {
            // The parent's name must be the buff's numeric DAOJU_TYPE value, and delegateDestroy
            // must be assigned before it is called here.
            GameView.listBuff.Remove((Common.DAOJU_TYPE)(int.Parse(transform.parent.gameObject.name.Trim())));
			delegateDestroy((Common.DAOJU_TYPE)(int.Parse(transform.parent.gameObject.name.Trim())));
            Destroy(transform.parent.gameObject);
            
        }
    }
}
