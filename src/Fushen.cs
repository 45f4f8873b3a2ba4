/*
 * Drives a temporary bonus character. Each frame it checks whether the runner's path object is
 * within 10 units; once it is, the character attaches to that object, plays its show sound and
 * switches to flip after one second. ThrowAward throws six randomly chosen reward prefabs that
 * fall toward the player one after another, and may hop sideways. Once 15 seconds have passed
 * since it appeared, or isHit is set, it restores the saved map placement, steps the map cursor
 * forward and starts EndFushen, which removes it after 2.5 seconds and brings back the stage
 * music.
 */
using UnityEngine;
using System.Collections;
using System;

public class Fushen : MonoBehaviour
{
    /// <summary>
    /// AwardMove reads walkeriM1.speed from this, so it must be assigned before awards are thrown.
    /// </summary>
    public static RunnerBehaviour runnerBehaviour = null;

    private Animator animator;
    private bool isDisplay=false;
    //消失的时间
    private float lastTime = 15f;
    private float startTime;

    /// <summary>
    /// Static, so it is shared by every instance; Start clears it.
    /// </summary>
    public static bool isHit;

    private System.Random random = new System.Random();
    // Use this for initialization
    void Start()
    {

        animator = gameObject.GetComponent<Animator>();
        isHit = false;
        //播放背景音乐
        AudioManager.SwitchMusic(Common.MUSIC_TYPE.fushen);
    }

    // Update is called once per frame
    void Update()
    {
        if (!isDisplay)
        {
            float dis = Math.Abs((transform.position - RunnerBehaviour.pathRunner.transform.position).magnitude);
            if (dis < 10)
            {
                // Once within 10 units, it becomes a child of the path object and moves with the
                // runner, and the ThrowAward timer starts.
                isDisplay = true;

                transform.parent = RunnerBehaviour.pathRunner.transform;

                startTime = Time.time;
                StartCoroutine(Flip());
                AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.FUSHEN_SHOW, RunnerBehaviour.assistAudioSource);
            }
        }

    }

    IEnumerator Flip()
    {
        yield return new WaitForSeconds(1f);

        animator.SetBool("flip", true);
    }

    protected void ThrowAward()
    {

        //生成奖励对象
        //金币、水果、钻石、精华；障碍物；武器
        string[] awardPath = { "map1_1_025", "Coin", "Chest", "stone_medium_03", "bihuoka", "bileika", "bijianka" };

        // Time since it appeared; startTime is only set when it is displayed.
        float curTime = Time.time - startTime;

        //如果时间到了或者被击中了
        if (curTime >= lastTime || isHit)
        {

            //关闭眩晕动画
            animator.SetBool("flip", false);

            // -1 picks mapPlacement_tl, 1 picks mapPlacement_tr, and any other value picks
            // mapPlacementInit.
            if (RoadObjectManger.preBattleRoad == -1)
            {
                RoadObjectManger.mapPlacement = RoadObjectManger.mapPlacement_tl;
            }
            else if (RoadObjectManger.preBattleRoad == 1)
            {
                RoadObjectManger.mapPlacement = RoadObjectManger.mapPlacement_tr;
            }
            else
            {
                RoadObjectManger.mapPlacement = RoadObjectManger.mapPlacementInit;
            }

            // 回到上一个场景的地图座标
            RoadObjectManger.mapPlacementCusor = new int[] { RoadObjectManger.preBattleMapCusor[0],
            RoadObjectManger.preBattleMapCusor[1] };

            // 在地图里往前走
            RoadObjectManger.mapPlacementCusor[0] = RoadObjectManger.preBattleMapCusor[0] + 1;

            //离开场景

            StartCoroutine(EndFushen());
            // On a hit the method stops here; on timeout it goes on to throw one more batch.
            if (isHit)
            {
                return;
            }
        }

        //抛出奖励对象
        int i = 0;
        for (i = 0; i < 6; i++)
        {
            // Next(1, 11) gives 1 to 10, so 1 to 6 (60%) load entry 0. Otherwise Next(1, 5) gives
            // 1 to 4: 1 to 3 load those entries (10% each), and 4 rerolls Next(4, 7) for entries 4
            // to 6 (about 3.3% each).
            int awardIndex = random.Next(1, 11);
            GameObject awardPref;
            if (awardIndex < 7)
            {
                awardPref = Resources.Load<GameObject>("Prefab/" + awardPath[0]);
            }
            else
            {
                awardIndex = random.Next(1, 5);
                if (awardIndex < 4)
                {
                    awardPref = Resources.Load<GameObject>("Prefab/" + awardPath[awardIndex]);
                }
                else
                {
                    awardIndex = random.Next(4, 7);
                    awardPref = Resources.Load<GameObject>("Prefab/" + awardPath[awardIndex]);
                }

            }
            // The index staggers the throws 0.3 seconds apart.
            StartCoroutine(AwardMove(awardPref, i));
        }

        //瞬移到左边或者右边
        int moveDir = random.Next(-1, 2);
        // Next(-1, 2) gives -1, 0 or 1; 0 keeps the current position.
        if (moveDir != 0)
        {
            StartCoroutine(ShiftPos(moveDir));
        }
        
    }

    /// <summary>
    /// From the centre it slides to x = moveDir at 5 units per second; from either side it slides
    /// back to 0 whatever moveDir is, so it never crosses straight from one side to the other.
    /// </summary>
    protected IEnumerator ShiftPos(int moveDir)
    {

        Vector3 selfPos = transform.localPosition;
        // Exact comparison works because every slide ends by snapping x to exactly 0 or moveDir.
        if (transform.localPosition.x == 0)
        {
            while (Math.Abs(transform.localPosition.x) < Math.Abs(moveDir))
            {
                selfPos.x += 5 * moveDir * Time.deltaTime;
                transform.localPosition = selfPos;
                yield return null;
            }
            selfPos.x = moveDir;
            transform.localPosition = selfPos;
        }
        else if (transform.localPosition.x > 0)
        {
            while (transform.localPosition.x > 0)
            {
                selfPos.x -= 5 * Time.deltaTime;
                transform.localPosition = selfPos;
                yield return null;
            }
            selfPos.x = 0;
            transform.localPosition = selfPos;

        }
        else
        {
            while (transform.localPosition.x < 0)
            {
                selfPos.x += 5 * Time.deltaTime;
                transform.localPosition = selfPos;
                yield return null;
            }
            selfPos.x = 0;
            transform.localPosition = selfPos;
        }

    }



    protected IEnumerator AwardMove(GameObject awardPref, int i)
    {
        yield return new WaitForSeconds(0.3f * i);
        float yRotaAngle = 0f;

        GameObject award = Instantiate(awardPref,awardPref.transform.position,awardPref.transform.rotation) as GameObject;
        award.name = awardPref.name;
		// Briefly parented to take a spot 2 units above this object, then unparented so that it no
		// longer moves with the character.
		award.transform.parent=this.transform;
		award.transform.localPosition=new Vector3(0,2f,0);
        award.transform.parent = null;
        Vector3 selfPos = award.transform.localPosition;
        // Forward speed is the runner's speed minus 11; the award falls 4 units per second along
        // the camera's axes.
        float speed = runnerBehaviour.walkeriM1.speed - 11f;
        // Falls until it is 9 units below this object's current y; after unparenting,
        // localPosition is the world position.
        while (award.transform.localPosition.y > transform.position.y - 9f)
        {

            award.transform.Translate(0, -4f * Time.deltaTime, speed * Time.deltaTime, Camera.main.transform);
            award.transform.rotation = Quaternion.Euler(new Vector3(0, yRotaAngle, 0f));
            yRotaAngle += 5f;
            yield return null;
        }
        // Removed one second after reaching the bottom.
        Destroy(award, 1f);
    }



    protected IEnumerator EndFushen()
    {
        // Destroy takes effect at the end of the frame, so the sound and music lines after it
        // still run.
        yield return new WaitForSeconds(2.5f);
        Destroy(gameObject);
        AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.GOD_GONE, RunnerBehaviour.audioSourceOther);
        AudioManager.SwitchMusic(Common.MUSIC_TYPE.run_stage1);
    }
}
