/*
 * Carries a player-tagged object around on a circular arc, then through a jump and a landing.
 * OnTriggerEnter sets the entry speed and heading and starts DoRoundMove. DoRoundMove parents the
 * role to this transform and pitches the transform up to the fly angle, then restores the role's
 * parent, fires separatedCallback and starts DoParabolaMove. DoParabolaMove raises the role and
 * drops it back to its entry height, unwinds its pitch and fires touchdownCallback.
 */
using UnityEngine;
using System.Collections;

public class MoveFun : MonoBehaviour
{
    public float startZSpeed = 11f;//藤蔓出来时的初速度
    public float angle = 40f;//旋转角度
    public float separateYSpeed = -1;//分离时上升速度
    public Transform role;

    private Vector3 roleStartPos;

    private float g = 9.81f;

    private float radius = 5;                   //藤蔓的半径

    public float yRotaAngle = 0;

    private Transform orgRoleParent;

    //分离回调
    public delegate void SeparatedCallback(Transform tfVine, Transform tfRole);

    /// <summary>
    /// Static, so one handler serves every instance; if set, it runs with this transform and the
    /// role right after the role is released.
    /// </summary>
    public static SeparatedCallback separatedCallback = null;

    //落地回调
    public delegate void TouchdownCallback(Transform tfVine,Transform tfRole);

  	public static TouchdownCallback touchdownCallback = null;
   
   	void Start()
    {
        radius = transform.localPosition.y;
    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if ("Player".Equals(other.gameObject.tag))
        {
            startZSpeed = ArenaConstant.INIT_SPEED + RunnerBehaviour.accCount - 1;
            role = other.transform;
            yRotaAngle = RoadObjectManger.pathRotation.y;
            StartCoroutine(DoRoundMove());
        }
    }

    //移动
    public IEnumerator DoRoundMove()
    {
        float flyAngle = angle * Mathf.PI / 180;
        int constLength = 56;//车手跳跃离开藤蔓时沿直线匀速运动的距离。
        if (startZSpeed >= 30)
        {
            constLength = 57;//30~46匀速移动57米。时速超过30，车手跳增加离开速度。
        }
        // This is the fall height over the time needed to cover constLength at startZSpeed. At 20
        // that time is 2.8 s and the height is about 38.5, and the next line turns it into a lift
        // of 38.5 × 20 / 50 ≈ 15.4.
        float seperateHigh = 0.5f * (constLength / startZSpeed) * (constLength / startZSpeed) * g;
        separateYSpeed = seperateHigh * startZSpeed / 50;
        // Angles outside 0 to 90 degrees end the coroutine before the role is reparented, so
        // nothing moves.
        if (flyAngle > Mathf.PI / 2 || flyAngle < 0)
        {
            Debug.Log("分离角度不正确！！！");
            yield break;
        }

        float t0 = Time.time;
        orgRoleParent = role.parent;
        Vector3 orgRoleLocalPos = role.localPosition;

        roleStartPos = role.position;
        role.parent = transform;
		
        transform.rotation = Quaternion.Euler(new Vector3(0, yRotaAngle, 0));
        float totalAngle = 0;//旋转的总角度
        float currentV = startZSpeed;
        float wSpeed = 0;
        while (totalAngle < Mathf.Min(flyAngle, Mathf.PI / 2))
        {
            wSpeed = currentV / radius;
            float currentAngle = wSpeed * Time.deltaTime;
            totalAngle += currentAngle;
            transform.rotation = Quaternion.Euler(new Vector3(-180 * totalAngle / Mathf.PI, yRotaAngle, 0));

            // Dividing by cos keeps the forward component of the speed at startZSpeed, so the
            // swing speeds up as it steepens. The loop can overshoot flyAngle by one frame's step.
            currentV = startZSpeed / Mathf.Cos(totalAngle);

            yield return null;
        }

        float height = radius - radius * Mathf.Cos(totalAngle);//角色到起始点的高度
        Vector3 separateSpeed;
        if (separateYSpeed > 0)
            separateSpeed = new Vector3(0, separateYSpeed, startZSpeed);
        else
        {   //与模型脱离时的速度
            separateSpeed =  new Vector3(0,currentV * Mathf.Sin(totalAngle),currentV * Mathf.Cos(totalAngle));
        }

        // With z cleared, DoParabolaMove gets no forward speed, so the role moves only vertically
        // after separation.
        separateSpeed.z = 0;


        Debug.Log("role.position：" + role.position);
        role.rotation = Quaternion.Euler(new Vector3(role.rotation.x, yRotaAngle, 0));
        role.parent = orgRoleParent;



        if (separatedCallback != null)
        {
            separatedCallback(transform, role);
        }

        //角色脱离藤蔓时，做抛物运动
        StartCoroutine(DoParabolaMove(separateSpeed, height));
    }

    //模拟抛物运动
    public IEnumerator DoParabolaMove(Vector3 moveSpeed, float startHeight)
    {
        float startTime = Time.time;
        Vector3 startPos = role.position;

        Vector3 selfPos = role.localPosition;

        //角色分离后计算
        float t1 = moveSpeed.y / g;
        float height1 = moveSpeed.y * moveSpeed.y * 0.5f / g;
        float totalHeight = startHeight + height1;
        // t1 is the time to the apex and t2 the fall from the apex to 0.05 above the start. With a
        // lift of 15.4, t1 ≈ 1.57 s and the apex is about 12.1 above separation.
        float t2 = Mathf.Sqrt(2 * (totalHeight - 0.05f) / g);

        float totalRatation = angle;
        // These are degrees per second that unwind the pitch from angle toward zero over the whole
        // flight t1 + t2.
        float rotationBackValue = totalRatation / (t1 + t2);

        float upSpeed = moveSpeed.y;
        while (t1 > 0)
        {
            selfPos += Vector3.up * upSpeed * Time.deltaTime +
                Vector3.forward * moveSpeed.z * Time.deltaTime;

            role.localPosition = selfPos;
            t1 -= Time.deltaTime;
            upSpeed -= g * Time.deltaTime;

            totalRatation -= rotationBackValue * Time.deltaTime;
            role.rotation = Quaternion.Euler(new Vector3(-1 * totalRatation, yRotaAngle, 0));

            yield return null;
        }


        Vector3 maxHeightPos = role.localPosition;


        //模拟刚体下坠
        float downSpeed = g;
        // The descent moves at a constant speed along the camera's axes, without acceleration,
        // until the role's world height reaches its height on entering the vine.
        while (role.position.y > roleStartPos.y)
        {
            role.transform.Translate(0, -1 * downSpeed * Time.deltaTime,//扣除高度
                                     moveSpeed.z * Time.deltaTime, Camera.main.transform);

            if (role.position.y - roleStartPos.y > 0.05f)
            {
                totalRatation -= rotationBackValue * Time.deltaTime;
                role.rotation = Quaternion.Euler(new Vector3(-1 * totalRatation, yRotaAngle, 0));
            }
            else
            {
                // Within 0.05 of the landing height the pitch stops changing and the fall slows to
                // 0.5, so the final step below that height stays small.
                downSpeed = 0.5f;
            }

            yield return null;
        }

        // 让角色转回来
        role.rotation = Quaternion.Euler(new Vector3(0, yRotaAngle, 0));

        // Snaps the role to the exact landing height and zero local z, since the last fall step
        // usually ends slightly below it.
        role.position = new Vector3(role.position.x, roleStartPos.y, role.position.z);
        role.localPosition = new Vector3(role.localPosition.x , role.localPosition.y, 0);

        if (touchdownCallback != null)
        {
            touchdownCallback(transform, role);
        }
     
        Debug.Log(string.Format("角色分离坐标:{0}；最大高度时坐标:{1}；落地时的坐标：{2}；分离后z方向的移动距离：{3}；抛物运动的时间：{4}"
            ,startPos,maxHeightPos,role.position,role.position.z - startPos.z,Time.time - startTime));
    }
}
