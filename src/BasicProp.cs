/*
 * Removes the attached game object once lifeTime seconds have passed since startTime.
 */
using UnityEngine;
using Holoville.HOTween;

public class BasicProp : MonoBehaviour
{
    public float startTime;
    public float lifeTime = 5;

    public BasicProp()
    {
    }

    void Start()
    {

    }

    void Update()
    {
        // A startTime of zero never expires; startTime 3 with lifeTime 5 destroys at 8.
        if (startTime != 0 && Time.time - startTime >= lifeTime)
        {
            Destroy(gameObject);
        }
    }
}
