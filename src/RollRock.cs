/*
 * A rock that starts rolling once the runner is within 40 units and the rock is on screen. It
 * stops on a collision, when the run stops, or when it leaves view. One AudioSource, shared by all
 * rocks, plays the rolling sound.
 */
using UnityEngine;

public class RollRock : MonoBehaviour
{

    public bool roll;
    /// <summary>
    /// Static, so every rock reuses the AudioSource found by the first Awake.
    /// </summary>
    public static AudioSource assistAudioSource;

    private GameObject runner;

    private void Awake()
    {
        roll = false;

        if (assistAudioSource == null)
        {
            assistAudioSource = GameObject.Find("Sounds")
                        .transform.FindChild("AssistSound")
                        .gameObject.GetComponent<AudioSource>();
        }
    }

    // Use this for initialization
    void Start()
    {
        runner = GameObject.Find("PathRunner");
    }

    void OnBecameVisible()
    {
        AudioManager.GetSingleton().PlaySound(Common.COMMON_SOUND.ROLL_ROCK, true, assistAudioSource);
    }

    void OnBecameInvisible()
    {
        roll = false;
        // Leaving view also deactivates the rock, which halts its Update.
        gameObject.SetActive(false);
        if (assistAudioSource != null)
        {
            assistAudioSource.Stop();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!roll && !RunnerBehaviour.isStop)
        {
            Vector3 dis = transform.position - runner.transform.position;
            if (Mathf.Abs(dis.magnitude) <= 40f && renderer.isVisible)
            {
                roll = true;
            }
        }

        if (roll && !RunnerBehaviour.ifPause)
        {
            // Spins 720° and moves 10 units back along local z per second; paused frames skip the
            // motion but keep roll set.
            gameObject.transform.Rotate(Vector3.left, 720 * Time.deltaTime);
            Vector3 dis = gameObject.transform.localPosition;
            dis.z -= 10 * Time.deltaTime;
            gameObject.transform.localPosition = dis;
        }

        if (RunnerBehaviour.isStop)
        {
            assistAudioSource.Stop();
            roll = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {//撞到停止滚动
        roll = false;
        assistAudioSource.Stop();
    }
}
