/*
 * Drives the player runner in a lane-based running game. It reads swipes and arrow keys to jump,
 * roll and step between three lanes, and keeps the animator, collider and cameras in step with
 * those moves. It also resolves collisions with obstacles, pickups, props, cards and enemy
 * attacks. addRoad spawns road pieces ahead from the RoadObjectManger placement tables, and the
 * splineMove walker carries the runner along waypoint paths that addPath chains on each time its
 * reached-end delegate calls newPath. Distance, peaches and battles feed a running score, and
 * Start registers the pause, death, revive and result handlers as delegates on the UI controllers.
 * Much run state is public and static, shared with other classes, so Awake resets it at each scene
 * load.
 */
using Common;
using Holoville.HOTween;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RunnerBehaviour : MonoBehaviour {

	/// <summary>
	/// Shared with other classes; Awake nulls it and Start assigns this object's Animator, so it is
	/// usable only after Start.
	/// </summary>
	public static Animator animator;	
	
	/// <summary>
	/// Lane index of -1, 0 or 1. Update allows a left step only while pos &gt; -1 and a right step
	/// only while pos &lt; 1, and newPath reads it to pick a branch after map1_4.
	/// </summary>
	private int pos = 0; // 左闪还是右闪
	/// <summary>
	/// Full-path state hashes compared against GetCurrentAnimatorStateInfo(0).nameHash; Start
	/// computes the same values again.
	/// </summary>
	private int jumpHash = Animator.StringToHash("Base Layer.Jump");
	private int rollHash = Animator.StringToHash("Base Layer.Roll");
	private int runHash = Animator.StringToHash("Base Layer.Run");

	/// <summary>
	/// Set while a jump, roll, side step or vine climb is under way, and it blocks a new jump or
	/// roll. It clears when the animator is back in Run or Attack, or when a side-step coroutine
	/// ends.
	/// </summary>
	private bool ifRollOrJump = false;
	/// <summary>
	/// Marks that the current touch has already triggered a move, so one long swipe cannot fire
	/// several. Only a new touch beginning resets it.
	/// </summary>
	private bool ifMoving = false;
	/// <summary>
	/// Becomes true once the runner has been placed under PathRunner after the intro, so that setup
	/// block in Update runs only once.
	/// </summary>
	private bool ifForwarding = false;
    /// <summary>
    /// Set by JumpForward when the intro drop lands. Until then Update returns before scoring,
    /// battle handling, input and animation follow-up.
    /// </summary>
    private bool launch = false;
	/// <summary>
	/// True after addPath installs a path. Update then calls addRoad once the walker is at waypoint
	/// 0, and addRoad clears it.
	/// </summary>
	private bool isNewPath = true;

	private int roadCount = 2;

	/// <summary>
	/// Screen point where the current touch began. Swipes are measured from here and must pass 12
	/// pixels along their dominant axis.
	/// </summary>
	private Vector2 startPosition;

	protected GameObject mainCamera;
	public static GameObject UICamera;
	/// <summary>
	/// Update replaces this with PathRunner's splineMove at launch; pausing, speed changes and path
	/// changes all go through it.
	/// </summary>
	public SWS.splineMove walkeriM1;

    /// <summary>
    /// Offset from Bip01 to the main camera, captured at the camera switch. The hit handling in
    /// Update keeps the camera at this z gap.
    /// </summary>
    private Vector3 cameraDistance;
	
	private GameObject gameStart;
    
    int pantaoNumber = 0;
    int coinNumber =0;
    int runningDistance = 0;
    /// <summary>
    /// Time.time when path movement began. CalScore and addPath measure elapsed time from here,
    /// less pauseTime and battle time.
    /// </summary>
    float startTime = 0.0f;
    /// <summary>
    /// Guards the death handling in Update so the resurrection prompt opens once per death. It is
    /// cleared when the animator returns to Run or Attack.
    /// </summary>
    bool ifCount = false;
    int score = 0;

    /// <summary>
    /// Count of battle roads entered. It raises enemy blood and damage, and each battle adds 30 to
    /// the score.
    /// </summary>
    int battleNumber = 0;

    int battleTime = 0;

    protected float blood = StatConstant.roleBasicBlood;
	
	/// <summary>
	/// Added to the Bip01 height to place the collider centre while jumping.
	/// </summary>
	protected float bip01HighDif= 0.4f;
	
	protected GameObject pet;
	
	/// <summary>
	/// Parent for carried prop visuals; Start attaches it to the runner at the local origin.
	/// </summary>
	private GameObject playerProp;
	
    /// <summary>
    /// Templates for props and effects, cloned by name with FindChild and parked at y 1000.
    /// </summary>
    public static GameObject propObject;

    /// <summary>
    /// Template cloned onto roads during cloud flight; it is parked at y 2000.
    /// </summary>
    private GameObject peachLine;

    /// <summary>
    /// Starts at the basic value, and Awake adds roleUpgradeBlood for each role level above 1.
    /// </summary>
    protected float fullBlood = StatConstant.roleBasicBlood;

    /// <summary>
    /// Prop objects are named with this prefix plus the numeric DAOJU_TYPE. propList keys,
    /// usePropNum indexes and buff types are all read back from that name.
    /// </summary>
    public static string propPrefix = "Prop_";

    /// <summary>
    /// Prefix for battlePeriodTimeDic keys; the walker speed is appended to it.
    /// </summary>
    public static string battlingSpeed = "Speed_";
    public static int killMonsterNum = 0;

    /// <summary>
    /// Object that carries the runner along paths; newPath and addPath adjust its rotation.
    /// </summary>
    public static GameObject pathRunner = null;
	private System.Random random = new System.Random();

    /// <summary>
    /// Set of active effects keyed by name, with each value equal to its key. Collision and revive
    /// logic only tests whether a key is present.
    /// </summary>
    public static Dictionary<string, string> propList = new Dictionary<string, string>();

    /// <summary>
    /// Counts indexed by values shown in code: usePropNum by the number after propPrefix, and
    /// killMonsterNumPerType by monster type.
    /// </summary>
    public static int[] killMonsterNumPerType = new int[10];
    public static int[] usePropNum = new int[20];

    /// <summary>
    /// This run's stock of the three battle props: slot 0 BAOHUZHAO, 1 DINGSHENFU, 2 JINGGANGZHUO.
    /// </summary>
    public static int[] propNumThisSet = new int[10];

    //音效
    public GameObject soundObj;
	
	/// <summary>
	/// While true, Update pauses the walker, disables the animator and returns early. GameContinue
	/// and GameBack clear it.
	/// </summary>
	public  static bool ifPause = false;

    /// <summary>
    /// Seconds subtracted from elapsed time in CalScore and addPath. GameContinue adds 3 and Revive
    /// adds the dead interval.
    /// </summary>
    public static float pauseTime = 0;

    /// <summary>
    /// Update watches its changes to enter or leave attack mode. FailtoRun and Revive use it to
    /// freeze or unfreeze the enemy.
    /// </summary>
    public static bool ifBattling = false;

	/// <summary>
	/// Set by addRoad on entering a battle road. While it is true, Update accumulates battle time
	/// per speed and Revive adds nothing to pauseTime.
	/// </summary>
	public static bool ifbattle = false;
	
	/// <summary>
	/// True from FailtoRun until Revive; TriggerJinDouYun does nothing while it is set.
	/// </summary>
	public static bool isStop = false;
    /// <summary>
    /// Filled by InitSound with the role's jump and fail clips.
    /// </summary>
    public Dictionary<SOUND_TYPE, AudioClip> audioDic = new Dictionary<SOUND_TYPE, AudioClip> ();
	public static string bip01Str = "Bip01";
	
	/// <summary>
	/// Speed stage counter starting at 1. addPath raises it together with the walker speed, and
	/// CalScore and RefreshBuff derive distance and base speed from it.
	/// </summary>
	public static int accCount = 1;
	
	public static Common.ROLE_TYPE currentRole;

    /// <summary>
    /// Distance still to run at the current speed before the next stage. addPath writes it when no
    /// speed step is due.
    /// </summary>
    public static float restAccDis = 0;

    /// <summary>
    /// Next sequence number for attack object names, used by ForwardBall.
    /// </summary>
    public static int attackNum = 1;

    public static int roleLevel = 1;

    public static int petLevel = 1;

    public static bool ifUpgrade = false;
    /// <summary>
    /// Cursor row whose obstacles were last generated, so addRoad does not generate them twice for
    /// the same row.
    /// </summary>
    public int currentRoadIndex = -1;

    public static float resolutionRate = 1f;

    /// <summary>
    /// Spawn position of the latest road piece, written by addRoad.
    /// </summary>
    public static Vector3 roadStartVector = new Vector3(0,0,0);

    /// <summary>
    /// Main camera local pose saved at the camera switch; Revive and FollowRoleRevive restore it.
    /// </summary>
    protected Vector3 mainCameraVector3;

    protected Quaternion mainCameraQuaternion;

    /// <summary>
    /// Seconds spent in battle at each walker speed, keyed battlingSpeed plus the speed. CalScore
    /// and addPath subtract these times from elapsed time.
    /// </summary>
    public Dictionary<string, float> battlePeriodTimeDic = new Dictionary<string, float>();
    
	/// <summary>
	/// Obstacle that ended the run, so Revive can clear it from the obstacle queue.
	/// </summary>
	private GameObject hitStopper;

    /// <summary>
    /// Multiplier for plain peach pickups. A LAOJUNDANLU pickup doubles it and the end of that buff
    /// halves it, and it starts at 2 when ZHENLAOJUNDANLU is active.
    /// </summary>
    protected float awardScale = 1.0f;
	
	/// <summary>
	/// Ensures the start-camera handover in Update happens only once.
	/// </summary>
	private bool switchCam = false;

    /// <summary>
    /// Keys are attack sequence numbers as text, added by ForwardBall when an attack expires during
    /// battle.
    /// </summary>
    public static Dictionary<string, string> missAttackDic = new Dictionary<string, string>();

	public static bool ifFushen = false;
	public static bool ifGuessing = false;
	/// <summary>
	/// Time of the last CalScore call. Scoring stops once the run fails, so this holds the moment
	/// of death that Revive measures from.
	/// </summary>
	private float deadTime;
    /// <summary>
    /// The role source plays run, jump, side-step and fail sounds, the other source plays hits and
    /// pickups, and the assist source plays the cloud flight loop.
    /// </summary>
    public static AudioSource audioSourceRole;
    public static AudioSource audioSourceOther;
    public static AudioSource assistAudioSource;

    /// <summary>
    /// Revives used this run. It indexes REVIVE_COIN for the next revive's cost and is capped at
    /// the last entry.
    /// </summary>
    public static int reviveTime = 0;

    /// <summary>
    /// Card counts indexed by CARD_TYPE value. OnTriggerEnter spends slot 2 on
    /// Effect_Prop_Thunder_01_Mix, 1 on FireLine_Mix and 0 on Effect_Prop_Arrow_01.
    /// </summary>
    public int[] cardNum = new int[3];
    protected GameObject uiBak;

    protected GameObject txtIntegral;

    protected GameObject effectGo;
    /// <summary>
    /// Resets every shared static. Static fields keep their values when Application.LoadLevel loads
    /// a scene, so without this a replay through PlayAgain would start with the last run's
    /// counters, buffs and cached references.
    /// </summary>
    void Awake()
    {
        accCount = 1;
        restAccDis = 0;
        resolutionRate = 1f;
        roadStartVector = new Vector3(0, 0, 0);
        ifPause = false;
        ifBattling = false;
        isStop = false;
        bip01Str = "Bip01";
        propList = new Dictionary<string, string>();
        propObject = null;
        ifbattle = false;
        pathRunner = null;
        killMonsterNumPerType = new int[10];
        killMonsterNum = 0;
        usePropNum = new int[20];
        propNumThisSet = new int[10];
        audioDic = new Dictionary<SOUND_TYPE,AudioClip>();
        currentRole = DataReadWrite.GetSingleton().GetCurBattleRole();
        attackNum = 1;
        missAttackDic = new Dictionary<string, string>();
        roleLevel = DataReadWrite.GetSingleton().GetRoleLevel(currentRole);
        // Example: at role level 3, fullBlood rises by two roleUpgradeBlood steps over the basic
        // value, and blood then starts full.
        fullBlood += (roleLevel - 1) * StatConstant.roleUpgradeBlood;
        blood = fullBlood;
        petLevel = 1;
        ifUpgrade = false;
        pauseTime = 0;
        ifGuessing = false;
        UICamera = null;
        cardNum = new int[3];
        audioSourceRole = null;
        animator = null;
        reviveTime = 0;
        effectGo = GameObject.Find("Effect");
    }

    /// <summary>
    /// Called at the end of newPath. While the cursor still points inside the placement table, it
    /// chains the next path on from the current path's last waypoint.
    /// </summary>
    public void finishPath()
    {
        if (RoadObjectManger.mapPlacementCusor[0] < RoadObjectManger.mapPlacement.GetLength(0))
        {
            addPath(walkeriM1.waypoints[walkeriM1.waypoints.Length - 1]);
        }
    }

	/// <summary>
	/// Finds scene objects by name, so it needs PathRunner, Sounds with its three sound children,
	/// and GameStart with its two cameras and PlayerProp.
	/// </summary>
	protected void Start () {
        DataReadWrite.SetViewport(640, 1136);

        pathRunner = GameObject.Find("PathRunner");

		soundObj = GameObject.Find("Sounds");
		gameStart = GameObject.Find("GameStart");
        audioSourceRole = soundObj.transform.FindChild("RoleSound").GetComponent<AudioSource>();
        audioSourceOther = soundObj.transform.FindChild("ObstacleSound").GetComponent<AudioSource>();
        assistAudioSource = soundObj.transform.FindChild("AssistSound").GetComponent<AudioSource>();
		mainCamera = gameStart.transform.Find("Main Camera").gameObject;
		UICamera = gameStart.transform.Find("UI Camera").gameObject;
        playerProp = gameStart.transform.Find("PlayerProp").gameObject;
        
		// 加入道具
		propObject = LoadResourcesGameObject("Prop/Prefab/PropObject");
        // The prop and peach-line templates are parked far above the track and are only ever
        // cloned.
        propObject.transform.position = new Vector3(0, 1000, 0);

        peachLine = LoadResourcesGameObject ("Prefab/PeachLine");
        peachLine.transform.position = new Vector3(0, 2000, 0);

        // Putting PlayerProp under the runner makes carried prop visuals follow every move and
        // jump.
        playerProp.transform.parent = transform;
        playerProp.transform.localPosition = new Vector3(0, 0, 0);
 
        // AUDIO
        this.InitSound ();
		
		animator = GetComponent<Animator>();
		
		Vector3 v3 = transform.position;
		v3.x += 40;
		
		jumpHash = Animator.StringToHash("Base Layer.Jump");
		rollHash = Animator.StringToHash("Base Layer.Roll");
		runHash = Animator.StringToHash("Base Layer.Run");

        resolutionRate = 108000 / Screen.width;
        resolutionRate /= 100F;
        resolutionRate = 1f;

        // The main camera becomes a child of the runner, so the camera offsets set later are local
        // to it.
        mainCamera.transform.parent = transform;

		// These static delegate fields route UI events to this instance, replacing whatever was
		// registered before.
		ArenaUIController.delegateGameContinue	= new ArenaUIController.DelegateGameContinue(GameContinue);
		ArenaUIController.delegateAccountBack	= new ArenaUIController.DelegateAccountBack(CountBack);
		ArenaUIController.delegateAccountAgain	= new ArenaUIController.DelegateAccountAgain(PlayAgain);
        ArenaUIController.delegateJinDouYun = new ArenaUIController.DelegateJinDouYun(TriggerJinDouYun);
        RefreshBuffTime.delegateDestroy			= new RefreshBuffTime.delegateDestroyGameObject(RefreshBuff);
        PropUIController.delegatePropBaoHuZhao  =new PropUIController.DelegatePropBaoHuZhao(TriggerBaoHuZhao);
        PropUIController.delegatePropDingSHenFu = new PropUIController.DelegatePropDingSHenFu(TriggerDingShenFu);
        PropUIController.delegatePropJingGangZhuo = new PropUIController.DelegatePropJingGangZhuo(TriggerJingGangZhuo);

        ArenaUIController.delegateGameOver = new ArenaUIController.DelegateGameOver(CountResult);

        ArenaUIController.delegateRevive = new ArenaUIController.DelegateRevive(Revive);

        // An active ZHENLAOJUNDANLU starts the run with its key in propList and awardScale at 2.
        if (DataReadWrite.GetSingleton().GetDaoJuActive(DAOJU_TYPE.DAOJU_ZHENLAOJUNDANLU))
        {
            string str = propPrefix + (int)DAOJU_TYPE.DAOJU_ZHENLAOJUNDANLU;
            propList.Add(str, str);
            awardScale = 2.0f;
        }

        // Moves the saved prop stock into the run. Each count goes into propNumThisSet at the enum
        // value minus 1001, and the saved count is set to 0.
        foreach (PROP_TYPE type in Enum.GetValues(typeof(PROP_TYPE)))
        {
            propNumThisSet[(int)type - 1001] = DataReadWrite.GetSingleton().GetProp(type);
            DataReadWrite.GetSingleton().SaveProp(type, 0);
        }
	}
    /// <summary>
    /// 初始化音乐
    /// </summary>
    void InitSound ()
    {
        // Clip paths are built from the role enum name. PlaySound reads only these two entries.
        string roleName = DataReadWrite.GetSingleton().GetCurBattleRole().ToString();
        AudioClip audioClip = Resources.Load("Audio/Role/" + (roleName + "_JUMP")) as AudioClip;
        audioDic.Add(SOUND_TYPE.SOUND_JUMP, audioClip);
        audioClip = Resources.Load("Audio/Role/" + (roleName + "_FAIL")) as AudioClip;
        audioDic.Add(SOUND_TYPE.SOUND_FAIL, audioClip);
    }
	
	public void FixedUpdate()
	{
	}
	
	/// <summary>
	/// Runs each frame in a fixed order: pause gate, intro start, one-time path setup, battle
	/// timing, scoring, battle mode switch, camera handover, input, animation follow-up and road
	/// spawning. Later blocks read flags and animator parameters that earlier blocks set in the
	/// same frame.
	/// </summary>
	protected void Update () {
		
		// Returning here freezes input, scoring and death checks until GameContinue or GameBack
		// re-enables the animator.
		if (ifPause)
		{
			walkeriM1.Pause();
            animator.enabled = false;
			return;
		}
		
		// The show parameter set here stops repeat calls, so the pet is added and the intro drop
		// started once.
		if (SceneStart.show && !animator.GetBool("show"))
		{
			AddPet();
			animator.SetBool("show", true);
			
			StartCoroutine(JumpForward());
		}
		// First frame after landing: the runner is flattened to y 0, placed under PathRunner and
		// given the current way path, with newPath registered for the path's end.
		if (!ifForwarding && launch)
		{
			Vector3 v3 = transform.position;
			v3.y = 0;
			transform.position = v3;
			pathRunner.transform.position = v3;
			transform.parent = pathRunner.transform;
			
			// 添加地图
			string pathName = RoadObjectManger.getCurrentWay();
			walkeriM1 = transform.parent.GetComponent<SWS.splineMove>();
			// The path template two cursor steps back is placed at z 8 before the walker takes the
			// current way.
			Transform t = SWS.WaypointManager.Paths [RoadObjectManger.roadPrefab [RoadObjectManger.MapCursorBackward (2)]].gameObject.transform;
			t.position = new Vector3 (0, 0, 8);
			walkeriM1.SetPath (SWS.WaypointManager.Paths [pathName]);

            walkeriM1.delegateReachedEnd = new SWS.splineMove.DelegateReachedEnd(newPath);
			ifForwarding = true;
			
            startTime = Time.time;

            LoadUI();

            int coin = DataReadWrite.GetSingleton().GetCoin();
            ArenaUIController.IsJinDouYun(coin, StatConstant.jindouyunCoin);
		}


        if (!launch)
            return;
        // The first battle frame at a speed only creates the entry with 0, and later frames add
        // deltaTime. Example: at speed 12 the key is battlingSpeed followed by 12.
        if (ifbattle)
        {
            if (!battlePeriodTimeDic.ContainsKey(battlingSpeed + walkeriM1.speed))
                battlePeriodTimeDic.Add(battlingSpeed + walkeriM1.speed, 0);
            else
                battlePeriodTimeDic[battlingSpeed + walkeriM1.speed] += Time.deltaTime;
        }

		if (launch && GameViewMessage.traParent == null)
		{
			GameViewMessage.traParent = GameObject.Find("Runner_UI/Anchor").transform;
		}
		
		// Scoring stops on a fall, fail, battle or pause, so deadTime keeps the last scored frame.
		if (launch && !animator.GetBool("fall")  && !animator.GetBool("fail") && !ifBattling && !ifPause)
        {
        	CalScore();
        }
		// Entering battle turns on the attack animation and battle music (source 1) and builds the
		// prop interface with this run's three counts. Leaving battle reverses this and removes
		// any shield.
		if (ifBattling && !animator.GetBool("attack"))
		{
			animator.SetBool("attack", true);
			SwitchMusic(1);

            if (GameViewProp.gobjProp == null)
            {
                GameViewProp.traParent = GameObject.Find("Runner_UI/Anchor").transform;
                GameViewProp.gobjProp = GameViewProp.LoadResourcesGameObject("Prefab/Ui_Prop_Interface", GameViewProp.traParent, 0, 0f, 0f);
                GameViewProp.gobjProp.name = "Ui_Prop_Interface";
                PropUIController.GetProp(PROP_TYPE.PROP_BAOHUZHAO, propNumThisSet[0]);
                PropUIController.GetProp(PROP_TYPE.PROP_DINGSHENFU, propNumThisSet[1]);
                PropUIController.GetProp(PROP_TYPE.PROP_JINGGANGZHUO, propNumThisSet[2]);
            }
        }
		else if (!ifBattling && animator.GetBool("attack"))
		{
            animator.SetBool("attack", false);
			SwitchMusic(0);
            Destroy(GameViewProp.gobjProp);

            if (transform.FindChild("shield") != null)
                Destroy(transform.FindChild("shield").gameObject);

        }
		
		if (launch)
		{
			// One-time handover once the runner passes z 8. CameraTrail flies Start_Camera in, the
			// main camera is set to height 3, and its pose and offset from Bip01 are stored.
			if (transform.position.z > 8 && GameObject.Find("Start_Camera") != null && !switchCam)
			{
				switchCam = true;
				GameObject camGo = GameObject.Find("Start_Camera");
                camGo.transform.parent = null;
				StartCoroutine(CameraTrail(camGo));
				
				Vector3 v3 = mainCamera.transform.localPosition;
				v3.y = 3f;
				mainCamera.transform.localPosition = v3;

                mainCameraVector3 = v3;
                mainCameraQuaternion = mainCamera.transform.localRotation;
				
				Transform tfRole = transform.FindChild(bip01Str);
				cameraDistance = mainCamera.transform.localPosition - tfRole.localPosition;
			}
		}
		
		// 跳跃
		if ((Input.GetKeyDown (KeyCode.UpArrow)
			|| (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved
			&& (Input.GetTouch(0).position - startPosition).y > 12
			&& (Math.Abs((Input.GetTouch(0).position - startPosition).y) > Math.Abs((Input.GetTouch(0).position - startPosition).x))
			&& !ifMoving)) 
			) {
					
			// A jump comes from the up arrow, or from an upward swipe over 12 pixels whose
			// vertical part beats the horizontal. It starts only from the Run or Attack state,
			// when no other move, fall or fail is active.
			if (!ifRollOrJump
				&& !animator.GetBool("fall")
				&& !animator.GetBool("fail")
				)	{
                if (animator.GetCurrentAnimatorStateInfo(0).nameHash == runHash
                    || animator.GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Attack")) {// 奔跑 
					ifRollOrJump = true;
					ifMoving = true;
					animator.SetBool("jump",true);
					// CameraFollow lifts the camera, pet and carried props with the jump and snaps
					// them back afterwards.
					StartCoroutine(CameraFollow(mainCamera));
                    PlaySound(SOUND_TYPE.SOUND_JUMP, false);
				}
				
			}
			
		}
		// 翻滚
		if ((Input.GetKeyDown(KeyCode.DownArrow)
			|| (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved 
			&& (Input.GetTouch(0).position - startPosition).y < -12
			&& (Math.Abs((Input.GetTouch(0).position - startPosition).y) > Math.Abs((Input.GetTouch(0).position - startPosition).x))
			&& !ifMoving))
			&& !ifRollOrJump
			&& !animator.GetBool("fall")
			&& !animator.GetBool("fail"))
		{
			// Roll, left and right form one else-if chain, so at most one fires per frame. The
			// touch-start branch at its end runs only when none of them did.
			ifMoving = true;
			ifRollOrJump = true;
			animator.SetBool("roll",true);
        }
        // 向左
		else if ((Input.GetKeyDown(KeyCode.LeftArrow)
			|| (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved 
			&& (Input.GetTouch(0).position - startPosition).x < -12
			&& (Math.Abs((Input.GetTouch(0).position - startPosition).x) > Math.Abs((Input.GetTouch(0).position - startPosition).y))
			&& !ifMoving))
			&& !animator.GetBool("fall")
			&& !animator.GetBool("fail") 
			&& animator.GetInteger("climb") < 1)
		{
			// Side steps are refused during a climb, at the outer lanes and while a step is still
			// playing. Example: from pos 0 a left swipe sets -1, and a second left swipe is
			// ignored until a right step returns to 0.
			if (pos > -1
				&& !animator.GetBool("left")
				&& !animator.GetBool("right")
				) {
				ifRollOrJump = true;
				ifMoving = true;
				pos = pos - 1;
				animator.SetBool("left",true);
                // The side-step sound plays only if the role source is idle, so it does not cut
                // off a jump or fail clip.
                if (!audioSourceRole.isPlaying)
                {
                    AudioManager.GetSingleton().PlaySoundOnce(COMMON_SOUND.MOVE_SIDE, audioSourceRole);
                }
				StartCoroutine("Fade");
			}
		}
		// 向右
		else if ((Input.GetKeyDown(KeyCode.RightArrow)
			|| (Input.touchCount > 0  && Input.GetTouch(0).phase == TouchPhase.Moved
			&& (Input.GetTouch(0).position - startPosition).x > 12
			&& (Math.Abs((Input.GetTouch(0).position - startPosition).x) > Math.Abs((Input.GetTouch(0).position - startPosition).y))
			&& !ifMoving))
			&& !animator.GetBool("fall")
			&& !animator.GetBool("fail") 
            && animator.GetInteger ("climb") < 1)
		{
			// Mirror of the left step; RFade moves the runner and clears the right parameter.
			if (pos < 1
				&& !animator.GetBool("right")
				&& !animator.GetBool("left")
				)  {
				ifRollOrJump = true;
				ifMoving = true;
				pos = pos + 1;
				animator.SetBool("right",true);
                if (!audioSourceRole.isPlaying)
                {
                    AudioManager.GetSingleton().PlaySoundOnce(COMMON_SOUND.MOVE_SIDE, audioSourceRole);
                }
				StartCoroutine("RFade");
			}
		}
		// 防止一次触摸连续执行翻滚和侧滑
		else if (Input.touchCount > 0)
		{
			// A new touch resets ifMoving and the swipe origin, so each press can trigger only one
			// move.
			if(Input.GetTouch (0).phase == TouchPhase.Began) {
				ifMoving = false;
                startPosition = Input.GetTouch(0).position;
			}
		}
		
		// 跳完
        if (animator.GetCurrentAnimatorStateInfo(0).nameHash.Equals(jumpHash)
			|| animator.GetAnimatorTransitionInfo(0).IsName("Base Layer.Run -> Base Layer.Jump")
			|| animator.GetAnimatorTransitionInfo(0).IsName("Attack -> Jump")
			) {
			// During the jump, or the transition into it, the jump parameter is cleared and the
			// collider centre follows Bip01's height plus bip01HighDif.
			animator.SetBool("jump",false);
			Vector3 v = gameObject.GetComponent<CapsuleCollider>().center;
			v.y = bip01HighDif + transform.FindChild(bip01Str).localPosition.y;
			gameObject.GetComponent<CapsuleCollider>().center = v;
		}
		
		// 翻滚完
		if (animator.GetCurrentAnimatorStateInfo(0).nameHash == rollHash
			|| animator.GetAnimatorTransitionInfo(0).IsName("Base Layer.Run -> Base Layer.Roll")
			) {
			// During a roll the collider centre drops to 0.
			animator.SetBool("roll",false);
			Vector3 v = gameObject.GetComponent<CapsuleCollider>().center;
			v.y = 0;
			gameObject.GetComponent<CapsuleCollider>().center = v;
		}
		
		// Back in Run or Attack: the move flags reset, the death check re-arms, high is zeroed and
		// the collider centre returns to 0.8. The running loop restarts if the role source is idle
		// and time is not stopped, flying or guessing.
		if (
			animator.GetCurrentAnimatorStateInfo(0).nameHash == runHash
			|| animator.GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("Base Layer.Attack")
			)
		{
			if (!audioSourceRole.isPlaying && Time.timeScale != 0 && !animator.GetBool("fly") && !ifGuessing)
            {
				 AudioManager.GetSingleton().PlaySound(COMMON_SOUND.SOUND_RUN, true, audioSourceRole);
			}
			ifCount = false;
			ifRollOrJump = false;
				
			if (animator.GetFloat("high") != 0)
			{
				animator.SetFloat("high", 0);
			}
			
			Vector3 v = gameObject.GetComponent<CapsuleCollider>().center;
			v.y = 0.8f;
			gameObject.GetComponent<CapsuleCollider>().center = v;
		}
		
		// 碰撞
		if ( animator.GetAnimatorTransitionInfo(0).IsName("Base Layer.Run -> Base Layer.Hit")
        		|| animator.GetAnimatorTransitionInfo(0).IsName("Base Layer.Run -> Base Layer.Fall")
				|| animator.GetCurrentAnimatorStateInfo(0).nameHash == UnityEngine.Animator.StringToHash("Base Layer.Hit")
				)
		{
			// On a hit or fall the camera's z is reset to cameraDistance.z plus Bip01's z.
			// Example: cameraDistance.z of -4 and Bip01 z of 0.5 place the camera at -3.5.
			if ((mainCamera.transform.localPosition - (transform.FindChild(bip01Str).localPosition)).z != cameraDistance.z)
			{
				Vector3 v3 = mainCamera.transform.localPosition;
				v3.z +=  cameraDistance.z - mainCamera.transform.localPosition.z
					+ transform.FindChild(bip01Str).localPosition.z;//bip01 的偏移是非线性的
				mainCamera.transform.localPosition = v3;
			}
		}
		if ( 	animator.GetCurrentAnimatorStateInfo(0).nameHash == UnityEngine.Animator.StringToHash("Base Layer.Hit")
					|| animator.GetCurrentAnimatorStateInfo(0).nameHash == UnityEngine.Animator.StringToHash("Base Layer.Fall")
					|| animator.GetCurrentAnimatorStateInfo(0).nameHash == UnityEngine.Animator.StringToHash("Base Layer.Fail")
					)
		{
			// Runs until ifCount is set. Once the hit, fall or fail clip is 90% played, the
			// resurrection prompt opens with this revive's coin cost.
			if (!ifCount)
            {
                // In battle the camera is detached and the runner turned round; Revive reverses
                // both.
                if (ifBattling && mainCamera.transform.parent != null)
                {
                    mainCamera.transform.parent = null;
                    transform.Rotate(0, 180, 0);
                }
                if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.9f)
                {
                    ifCount = true;
                    int times = reviveTime;
                    // Clamp example: if REVIVE_COIN had 3 entries, a fifth revive would still cost
                    // REVIVE_COIN[2].
                    if (times > ArenaConstant.REVIVE_COIN.Length - 1)
                    {
                        times = ArenaConstant.REVIVE_COIN.Length - 1;
                    }
                    int requireCoin = ArenaConstant.REVIVE_COIN[times];
                    ArenaUIController.Resurrection(currentRole, 0f, requireCoin);
                }
                if (animator.GetCurrentAnimatorStateInfo(0).nameHash == UnityEngine.Animator.StringToHash("Base Layer.Fall") && audioSourceRole.isPlaying)
                {
                    audioSourceRole.Stop();
                }

            }
        }
        // After addPath sets isNewPath, the next road spawns when the walker is at waypoint 0 of
        // the new path.
        if (walkeriM1 != null)
        {
            if (isNewPath && walkeriM1.currentPoint == 0)
            {
                addRoad();
            }
        }
	}
    
    /// <summary>
    /// Plays a clip from audioDic on the role source. Only SOUND_JUMP and SOUND_FAIL are loaded, by
    /// InitSound.
    /// </summary>
    void PlaySound(SOUND_TYPE soundType, bool isLoop)
    {
        if (soundObj != null)
        {
            AudioClip audioClip = audioDic[soundType];
            AudioSource audioSource = audioSourceRole;
            audioSource.clip = audioClip;
            audioSource.loop = isLoop;
            audioSource.Play();
        }

    }
    /// <summary>
    /// Enables only the AudioSource at index among those on the UI camera. Update passes 1 when a
    /// battle starts and 0 when it ends.
    /// </summary>
    void SwitchMusic(int index)
    {
        AudioSource[] au = UICamera.GetComponents<AudioSource>();
        for (int i = 0; i < au.Length; i++)
        {
            if (i == index)
            {
                au[i].enabled = true;
            }
            else
            {
                au[i].enabled = false;
            }
        }
    }
    
    #region 宠物加的公共区域
    /// <summary>
    /// Activates only the chosen pet's child under Pets and parents it to the runner at (0.5, 1.2,
    /// 0), the spot CameraFollow puts it back to after a jump. For pet types outside the two cases,
    /// pet keeps its earlier value.
    /// </summary>
    void AddPet()
    {
        if (DataReadWrite.GetSingleton().HasCurBattlePet())
        {
            GameObject pets = GameObject.Find("Pets");
            Common.ROLE_TYPE currentPet = DataReadWrite.GetSingleton().GetCurBattlePet();
            for (int i = 0; i < pets.transform.childCount; i++)
            {
                pets.transform.GetChild(i).gameObject.SetActive(false);
            }
            switch (currentPet)
            {
                case Common.ROLE_TYPE.PET_HULI:
                    {
                        pets.transform.FindChild("Zihuli").gameObject.SetActive(true);
                        pet = GameObject.Find("Pets/Zihuli");
                        break;
                    }
                case Common.ROLE_TYPE.PET_TUZI:
                    {
                        pets.transform.FindChild("Tuzi").gameObject.SetActive(true);
                        pet = GameObject.Find("Pets/Tuzi");
                        break;
                    }
            }
            if(pet != null)
            {
                pet.transform.parent = this.transform;
                pet.transform.localPosition = new Vector3(0.5f, 1.2f, 0f);
                petLevel = DataReadWrite.GetSingleton().GetRoleLevel(currentPet);
            }

        }
    }
    #endregion 宠物加的公共区域
    
    #region UI部分

    /// <summary>
    /// 通关返回结果
    /// </summary>
    public void CountResult()
    {
        // Called through delegateGameOver. It removes the card UI, shows the result panel, saves
        // the run totals and posts player data, and finishes tasks only when the stored flag is
        // "Y".
        if (GameViewCard.gobjCard != null)
        {
            Destroy(GameViewCard.gobjCard);
            GameViewCard.gobjCard = null;
        }
        ArenaUIController.GameAccount(DataReadWrite.GetSingleton().GetCurBattleRole(), pantaoNumber, runningDistance, killMonsterNum, 0, score, DataReadWrite.GetSingleton().GetHighScore ());
        DataLogic.SaveRunResult(pantaoNumber, runningDistance, killMonsterNum, 0, score, coinNumber);
        HttpService.GetSingleton().PostPlayerInfo();
        // 是否有任务刷新，并更新已有数据
        if ("Y".Equals((DataReadWrite.GetSingleton().GetIfTaskUpdate())))
        {
           HttpService.GetSingleton().FinishTask();
        }
    }

    /// <summary>
    /// 返回按扭的事件
    /// </summary>
    private void CountBack()
    {
        // Time.timeScale carries across scene loads, so it is set back to 1 before GameUI loads.
        Time.timeScale = 1.0f;
            Application.LoadLevel("GameUI");
        
    }


    /// <summary>
    /// 再玩一次按扭的事件
    /// </summary>
    private void PlayAgain()
    {
		// Reloads Stage_1, where Awake resets the shared run state.
		Application.LoadLevel("Stage_1");
    }
    /// <summary>
    /// Each prop button spends one from its propNumThisSet slot: 0 for BAOHUZHAO, 1 for DINGSHENFU,
    /// 2 for JINGGANGZHUO.
    /// </summary>
    private void TriggerBaoHuZhao()
    {
        LoadShield();
        --propNumThisSet[0];
    }
    private void TriggerJingGangZhuo()
    {
        LoadBraceletMagic();
        --propNumThisSet[2];
    }
    private void TriggerDingShenFu()
    {
        LoadStopMagic();
        --propNumThisSet[1];
    }

    /// <summary>
    /// Starts cloud flight; it does nothing after a fail. It attaches the cloud effect under
    /// PlayerProp with its prop name, sets fly, raises walker speed to 30, adds the key and an
    /// 8-second buff, counts usePropNum[1] and starts FlyUp. RefreshBuff undoes this when the buff
    /// ends.
    /// </summary>
    private void TriggerJinDouYun()
    {
        if (isStop)
            return;

        GameObject go = propObject.transform.FindChild("Effect_Prop_Flip_Cloud").gameObject;
        GameObject goClone = (GameObject)Instantiate(go, go.transform.position, go.transform.rotation);
        
        goClone.name = propPrefix + (int)DAOJU_TYPE.DAOJU_JINDOUYUN;
        goClone.transform.parent = playerProp.transform;
        goClone.transform.localPosition = new Vector3(0, 0, 0);

        animator.SetBool("fly", true);

        walkeriM1.ChangeSpeed(30f);
        
        propList.Add(goClone.name, goClone.name);
        ArenaUIController.AddBuff(DAOJU_TYPE.DAOJU_JINDOUYUN, 8);

        ++usePropNum[1];
        StartCoroutine("FlyUp");
    }

    /// <summary>
    /// Raises the runner by 10 × fixedDeltaTime per frame until the summed step reaches 0.99, about
    /// 10 units in total whatever the step size.
    /// </summary>
    IEnumerator FlyUp()
    {
        #region 翻筋斗云音效
        AudioManager.GetSingleton().PlaySound(COMMON_SOUND.FLY_CLOUD, true, assistAudioSource);
        audioSourceRole.Stop();
        #endregion //翻筋斗云音效
        float time = 0;
        while (time < 0.99f)
        {
            Vector3 v3 = transform.localPosition;
            v3.y += 10f * Time.fixedDeltaTime;
            transform.localPosition = v3;
            yield return null;
            time += Time.fixedDeltaTime;
        }
    }

    /// <summary>
    /// Mirrors FlyUp over a full 1, then sets y to exactly 0 so rounding leaves no offset. It then
    /// clears fly, removes the cloud effect and stops the assist loop.
    /// </summary>
    IEnumerator FlyDown()
    {
        float time = 0;
        while (time < 1f)
        {
            Vector3 v3 = transform.localPosition;
            v3.y -= 10f * Time.fixedDeltaTime;
            transform.localPosition = v3;
            yield return null;
            time += Time.fixedDeltaTime;
        }
        transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
        animator.SetBool("fly", false);

        Destroy(playerProp.transform.FindChild(propPrefix + (int)DAOJU_TYPE.DAOJU_JINDOUYUN).gameObject);
        assistAudioSource.Stop();
    }

    /// <summary>
    /// 当道具的效果计算完时，做的事情
    /// </summary>
    /// <param name="type"></param>
    private void RefreshBuff(DAOJU_TYPE type)
    {
        // Called when a buff timer ends, and each type undoes its own effect. JULINGZHENSHEN keeps
        // its propList key until ScaleDown finishes, and the cloud visual is left for FlyDown to
        // destroy.
        if (type.Equals(DAOJU_TYPE.DAOJU_LAOJUNDANLU))
            awardScale = awardScale / 2;
        if (type.Equals(DAOJU_TYPE.DAOJU_JULINGZHENSHEN))
            StartCoroutine(ScaleDown(1));
        if (type.Equals(DAOJU_TYPE.DAOJU_JINDOUYUN))
        {
            StartCoroutine(FlyDown());
            // Speed returns to the current stage speed, INIT_SPEED + accCount − 1; at accCount 3
            // that is INIT_SPEED + 2.
            walkeriM1.ChangeSpeed(ArenaConstant.INIT_SPEED + accCount - 1);
        }
        if (!type.Equals(DAOJU_TYPE.DAOJU_JULINGZHENSHEN))
            propList.Remove(propPrefix + (int)type);
        if (        playerProp.transform.FindChild(propPrefix + (int)type) != null
            &&  !   type.Equals(DAOJU_TYPE.DAOJU_JINDOUYUN))
            Destroy(playerProp.transform.FindChild(propPrefix + (int)type).gameObject);
    }

    /// <summary>
    /// Builds the in-run UI under Runner_UI/Anchor, moves Runner_UI onto the UI camera and caches
    /// the label holders. AddPantao and CalScore fall back to Find while these are null.
    /// </summary>
    private void LoadUI()
    {
        GameView.traParent = GameObject.Find("Runner_UI/Anchor").transform;
        GameView.gobjPreset = GameView.LoadResourcesGameObject("Prefab/Ui_Main_Interface", GameView.traParent, 0, 0f, 0f);
        GameView.gobjPreset.name = "Ui_Main_Interface";

        GameObject.Find("Runner_UI").transform.parent = UICamera.transform;
        GameObject.Find("Runner_UI").transform.localPosition = new Vector3(0, 0, 0);
        GameObject.Find("Runner_UI").transform.localRotation = Quaternion.Euler(Vector3.zero);

        GameViewCard.traParent = GameObject.Find("Runner_UI/Anchor").transform;
        GameViewCard.gobjCard = GameViewCard.LoadResourcesGameObject("Prefab/Ui_Card_Interface", GameViewCard.traParent, 0, 0f, 0f);

        uiBak = GameView.gobjPreset.transform.FindChild("ui_first/ui_bak").gameObject;
        txtIntegral = GameView.gobjPreset.transform.FindChild("ui_first/txt_integral").gameObject;
    }

    /// <summary>
    /// Resumes after a pause and adds 3 seconds to pauseTime, which CalScore and addPath subtract
    /// from elapsed time.
    /// </summary>
    public void GameContinue()
    {
        ifPause = false;
        walkeriM1.Resume();
        animator.enabled = true;
        pauseTime += 3f;
    }

    /// <summary>
    /// Resumes like GameContinue but adds nothing to pauseTime.
    /// </summary>
    public void GameBack()
    {
        ifPause = false;
        walkeriM1.Resume();
        animator.enabled = true;

    }

        /// <summary>
        /// Plain peach pickup that adds awardScale truncated to an int. Example: awardScale 2 adds
        /// 2, and with both doublings active it adds 4.
        /// </summary>
        private void AddPantao()
    {
        pantaoNumber += (int)(1 * awardScale);

        GameObject _uiBak = uiBak;
        if (_uiBak == null)
        {
            _uiBak = GameObject.Find("ui_bak");
        }
        UILabel _peach = _uiBak.transform.FindChild("txt_peach").GetComponent<UILabel>();
        _peach.text = "" + pantaoNumber;
    }


	//桃子数的计算，addNumber 就是获得的数量，再在界面上显示出来
	public void AddPantao(int addNumber)
	{
		// Adds an exact count with no awardScale, as used for chests.
		pantaoNumber += addNumber;
		
		GameObject _uiBak = uiBak;
		if (_uiBak == null)
		{
			_uiBak = GameObject.Find("ui_bak");
		}
		UILabel _peach = _uiBak.transform.FindChild("txt_peach").GetComponent<UILabel>();
		
		_peach.text = "" + pantaoNumber;
	}

    /// <summary>
    /// Recomputes distance from scratch each frame instead of accumulating it, so pauses and
    /// battles are removed by subtraction.
    /// </summary>
    private void CalScore()
    {
        runningDistance = 0;
        float battlingTimeDuration = 0;
        // Example with accCount 3: distance = (INIT_SPEED+2)·TIME_ACC + (INIT_SPEED+1)·TIME_ACC +
        // current speed × (elapsed − pauseTime − 2·TIME_ACC − battle time). Here battle time sums
        // the entries for INIT_SPEED through INIT_SPEED+2.
        if (accCount > 1)
        {
            for (int i = accCount - 1; i > 0; i--)
            {
                runningDistance += (ArenaConstant.INIT_SPEED + i) * ArenaConstant.TIME_ACC;
                if (battlePeriodTimeDic.ContainsKey(battlingSpeed + (ArenaConstant.INIT_SPEED + i)))
                {
                    battlingTimeDuration += battlePeriodTimeDic[battlingSpeed + (ArenaConstant.INIT_SPEED + i)];
                }
            }
            if (battlePeriodTimeDic.ContainsKey(battlingSpeed + ArenaConstant.INIT_SPEED))
            {
                battlingTimeDuration += battlePeriodTimeDic[battlingSpeed + ArenaConstant.INIT_SPEED];
            }
            runningDistance += (int)(walkeriM1.speed * (Time.time - pauseTime - startTime - ArenaConstant.TIME_ACC * (accCount - 1) - battlingTimeDuration));
        }
        else
        {
            // At the first stage, all elapsed time outside pauses and battles counts at the
            // current speed.
            if (battlePeriodTimeDic.ContainsKey(battlingSpeed + ArenaConstant.INIT_SPEED))
            {
                battlingTimeDuration = battlePeriodTimeDic[battlingSpeed + ArenaConstant.INIT_SPEED];
            }
            runningDistance = (int)(walkeriM1.speed * (Time.time - pauseTime - startTime - battlingTimeDuration));
        }

        GameObject _uiBak = uiBak;
        if (_uiBak == null)
        {
            _uiBak = GameObject.Find("ui_bak");
        }
        UILabel _distance = _uiBak.transform.FindChild("txt_distance").GetComponent<UILabel>();
    	_distance.text = "" + runningDistance;

        // Example: a distance of 500, 12 peaches and 2 battles give 500 + 12 + 60 = 572.
        score = runningDistance + pantaoNumber + battleNumber*30;
        GameObject _txtIntegral = txtIntegral;
        if(_txtIntegral == null)
        {
            _txtIntegral = GameObject.Find("txt_integral");
        }
        UILabel _score = _txtIntegral.transform.GetComponent<UILabel>();
        _score.text = "" + score;

        // Because scoring stops at death, this ends as the death time Revive uses.
        deadTime = Time.time;
    }
        
    #endregion UI部分

    /// <summary>
    /// Registered at launch as the walker's reached-end delegate, so it runs each time a path
    /// finishes.
    /// </summary>
    public void newPath()
    {
        // Turns PathRunner about z by the negated z component of its rotation quaternion before
        // the next path is attached.
        if (transform.parent != null 
        	&& pathRunner.Equals(transform.parent.gameObject))
        {
            Quaternion quatTmp = transform.parent.rotation;
            transform.parent.transform.Rotate(0, 0, -quatTmp.z);

        }
        string prePath = RoadObjectManger.getPreWay();
        // After the fork road map1_4, the lane picks the branch: left selects mapPlacement_tl,
        // right selects mapPlacement_tr, and the middle lane fails the run and returns.
        if (prePath.Equals("map1_4"))
        {
        	// 选择分支
            if (pos == -1)
            {
                RoadObjectManger.mapPlacement = RoadObjectManger.mapPlacement_tl;
                RoadObjectManger.preBattleRoad = pos;

            }
            else if (pos == 1)
            {
                RoadObjectManger.mapPlacement = RoadObjectManger.mapPlacement_tr;
                RoadObjectManger.preBattleRoad = pos;

            }
            else
            {
                {
                        animator.SetBool("fail", true);
                        AudioManager.GetSingleton().PlaySoundOnce(COMMON_SOUND.SOUND_HIT, audioSourceOther);
                        FailtoRun();
                        return;
                    
                }
            }
            // Resets the cursor on the chosen table and spawns two roads, since addRoad made none
            // while isBranch was set.
            RoadObjectManger.isBranch = false;
            RoadObjectManger.mapPlacementCusor = new int[2];
            //  生成道路
            addRoad();
            addRoad();
        }
        else
        {
            // Reaching the table's last row wraps the cursor to the start and advances it by 3.
            if (RoadObjectManger.mapPlacementCusor[0] == RoadObjectManger.mapPlacement.GetLength(0) - 1)
            {
                RoadObjectManger.mapPlacementCusor = new int[2] { 0, 0 };
                RoadObjectManger.moveMapCursor(3);
            }
        }   

        finishPath();
    }
    
    /// <summary>
    /// Picks one active DAOJU type with a value of 2 to 6 at random and places its pickup template
    /// on the new road at local z 15 in a random lane.
    /// </summary>
    protected void GenerateProp(GameObject newRoad)
    {
        GameObject goClone = null;
        Dictionary<int, DAOJU_TYPE> daojuDic = new Dictionary<int, DAOJU_TYPE>();
        int j = 1;
        float hight = 0f;
        // daojuDic is 1-based, so j ends one past the count. With three active types j is 4, and
        // random.Next(1, 4) returns 1 to 3.
        foreach (int i in Enum.GetValues(typeof(DAOJU_TYPE)))
        {
            if (i >= 2 && i <= 6 && DataReadWrite.GetSingleton().GetDaoJuActive((DAOJU_TYPE)i))
            {
                daojuDic.Add(j, (DAOJU_TYPE)i);
                j++;
            }
        }
        if (j > 1)
        {
            int ranNum = random.Next(1, j);
            // Next(-1, 2) returns -1, 0 or 1, matching the three lanes.
            int ranX = random.Next(-1, 2);
            Debug.Log(daojuDic[ranNum]);
            if (daojuDic[ranNum] == DAOJU_TYPE.DAOJU_LAOJUNDANLU)
            {
                GameObject go = propObject.transform.FindChild("zidanlu").gameObject;
                goClone = (GameObject)Instantiate(go, newRoad.transform.position, newRoad.transform.rotation);
                goClone.name = propPrefix + (int)DAOJU_TYPE.DAOJU_LAOJUNDANLU;
                goClone.transform.parent = newRoad.transform;
                goClone.transform.localRotation = Quaternion.Euler(-90, 0, 0);

            }
            else if (daojuDic[ranNum] == DAOJU_TYPE.DAOJU_YINYANGHULU)
            {
                GameObject go = propObject.transform.FindChild("hulu").gameObject;
                goClone = (GameObject)Instantiate(go, newRoad.transform.position, newRoad.transform.rotation);
                goClone.name = propPrefix + (int)DAOJU_TYPE.DAOJU_YINYANGHULU;
                goClone.transform.parent = newRoad.transform;
            }
            else if (daojuDic[ranNum] == DAOJU_TYPE.DAOJU_JINZHONGZHAO)
            {
                GameObject go = propObject.transform.FindChild("Effect_Prop_GoldShield_01").gameObject;
                goClone = (GameObject)Instantiate(go, newRoad.transform.position, newRoad.transform.rotation);
                goClone.name = propPrefix + (int)DAOJU_TYPE.DAOJU_JINZHONGZHAO;
                goClone.transform.parent = newRoad.transform;
                goClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            }
            else if (daojuDic[ranNum] == DAOJU_TYPE.DAOJU_JULINGZHENSHEN)
            {
                GameObject go = propObject.transform.FindChild("Effect_Prop_FoXiang_01").gameObject;
                goClone = (GameObject)Instantiate(go, newRoad.transform.position, newRoad.transform.rotation);
                goClone.name = propPrefix + (int)DAOJU_TYPE.DAOJU_JULINGZHENSHEN;
                goClone.transform.parent = newRoad.transform;
                goClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            }
            else if (daojuDic[ranNum] == DAOJU_TYPE.DAOJU_ZHANSHENFUTI)
            {
                GameObject go = propObject.transform.FindChild("jian").gameObject;
                goClone = (GameObject)Instantiate(go, newRoad.transform.position, newRoad.transform.rotation);
                goClone.name = propPrefix + (int)DAOJU_TYPE.DAOJU_ZHANSHENFUTI;
                goClone.transform.parent = newRoad.transform;
                goClone.transform.localRotation = Quaternion.Euler(-90, 0, 0);
                hight = 0.2f;
            }
            goClone.transform.localPosition = new Vector3(ranX, hight, 15);
        }
    }
    /// <summary>
    /// Spawns the road piece at the current cursor row unless a fork is pending, and in every case
    /// advances the cursor one step.
    /// </summary>
    public void addRoad()
    {
        if (!RoadObjectManger.isBranch)
        {
            // Keeps at most 11 queued road pieces: once more than 10 are queued, the oldest is
            // destroyed before this one is added.
            if (RoadObjectManger.passQueue.Count > 10)
            {
                GameObject obj = (GameObject)RoadObjectManger.passQueue.Dequeue();
                Destroy(obj);
            }
            bool ifCreateHouZhi = false;
            bool ifCreateFushen = false;
            // Column 0 of a placement row is the roadPrefab index. The name is read before any
            // table switch below.
            string mapName = RoadObjectManger.roadPrefab[(int)RoadObjectManger.mapPlacement [RoadObjectManger.mapPlacementCusor [0]] [0]];
            // A battle road swaps in the battle table. The old cursor array survives in
            // preBattleMapCusor because a new array replaces it rather than being changed in
            // place. mapName stays map1_battle, while the offsets below come from the row now
            // under the cursor.
            if (mapName.Equals("map1_battle") && !ifbattle && !ifBattling)
            {
                RoadObjectManger.preBattleMapCusor = RoadObjectManger.mapPlacementCusor;
                RoadObjectManger.mapPlacement = RoadObjectManger.mapPlacement_battle;
                RoadObjectManger.mapPlacementCusor = new int[2];
                RoadObjectManger.moveMapCursor(6);
                battleNumber++;
                ifbattle = true;
                ifCreateHouZhi = true;
                RoadObjectManger.ClearObstacle();
            }
            else if (mapName.Equals("map1_fushen"))
            {
                // The same table switch for map1_fushen, without counting a battle.
                RoadObjectManger.preBattleMapCusor = RoadObjectManger.mapPlacementCusor;
                RoadObjectManger.mapPlacement = RoadObjectManger.mapPlacement_battle;
                RoadObjectManger.mapPlacementCusor = new int[2];
                RoadObjectManger.moveMapCursor(6);
				ifFushen = true;
                ifCreateFushen = true;
                RoadObjectManger.ClearObstacle();
            }
            if (RoadObjectManger.mapPlacementCusor[0] < RoadObjectManger.mapPlacement.GetLength(0))
            {
                // Spawn point: the previous road's end moved by row columns 5 on x and 6 on y,
                // with column 7 subtracted from z.
                Vector3 v3 = new Vector3(0, 0, 0);
                v3 = RoadObjectManger.LastRoadEnd;
                v3.z -= RoadObjectManger.mapPlacement[RoadObjectManger.mapPlacementCusor[0]][7];
                v3.x += RoadObjectManger.mapPlacement[RoadObjectManger.mapPlacementCusor[0]][5];
                v3.y += RoadObjectManger.mapPlacement[RoadObjectManger.mapPlacementCusor[0]][6];
                if (RoadObjectManger.mapPlacementCusor[0] < RoadObjectManger.mapPlacement.GetLength(0))
                {
                    int id = (int)RoadObjectManger.mapPlacement[RoadObjectManger.mapPlacementCusor[0]][0];

                    roadStartVector = v3;
                    GameObject prefab = Resources.Load("Prefab/"+mapName) as GameObject;
                    GameObject roadGameObject = Instantiate(prefab, v3, Quaternion.Euler(Vector3.zero)) as GameObject;
					// A fork road blocks further spawning until newPath resolves the branch and
					// clears isBranch.
					if (mapName.Equals("map1_4"))
					{
						RoadObjectManger.isBranch = true;
					}
					// The accumulated rotation is applied first, then curved pieces add their
					// CURVED_MAP_Y turn for the pieces after them.
					roadGameObject.transform.Rotate(RoadObjectManger.roadRotation);
                    for (int i = 0; i < ArenaConstant.CURVED_MAP.Length; i++)
                    {
                        if (mapName.Equals(ArenaConstant.CURVED_MAP[i]))
                        {
                            RoadObjectManger.roadRotation.y = RoadObjectManger.roadRotation.y + ArenaConstant.CURVED_MAP_Y[i];
                            break;
                        }
                    }
                    roadCount++;
                    // Obstacles are generated once per cursor row, tracked by currentRoadIndex.
                    if (mapName.Equals("map1_obstacle") && currentRoadIndex != RoadObjectManger.mapPlacementCusor[0])
                    {
                        RoadObjectManger roadObjectManager = gameStart.GetComponent<RoadObjectManger>();
                        StartCoroutine(roadObjectManager.generateOject((int)RoadObjectManger.mapPlacement [RoadObjectManger.mapPlacementCusor [0]] [0], roadGameObject));
                        currentRoadIndex = RoadObjectManger.mapPlacementCusor[0];
                    }
                    // During cloud flight, each new road gets a peach line at height 11 in a
                    // random lane.
                    if (propList.ContainsKey(propPrefix + (int)DAOJU_TYPE.DAOJU_JINDOUYUN))
                    {
                        GameObject line = (GameObject)Instantiate(peachLine, peachLine.transform.position, peachLine.transform.rotation);
                        line.transform.parent = roadGameObject.transform;
                        int randomX = random.Next(-1, 2);
                        line.transform.localPosition = new Vector3(randomX, 11, 5);
                    }
                    // This road's endPoint becomes the anchor for the next piece.
                    Vector3 v3End = roadGameObject.transform.FindChild("endPoint").position;
                    RoadObjectManger.LastRoadEnd = v3End;
                    if (mapName.Equals("map1_obstacle_end") && !ifBattling)
                    {
                        this.GenerateProp(roadGameObject);
                    }
                    if (mapName.Equals("map1_tudi"))
                    {
                        var tudi = Resources.Load("Prefab/Tudi") as GameObject;
                        var go = Instantiate(tudi, v3End, roadGameObject.transform.rotation) as GameObject;
                        go.transform.parent = roadGameObject.transform;
                        go.transform.Rotate(new Vector3(0, 170, 0));
                        go.transform.localPosition = new Vector3(-0.8f, -2f, 0f);
                        Tudi.mainCamera = mainCamera;
                        Tudi.runnerBehaviour = this;
                    }
                    if (ifCreateHouZhi)
                    {
						GameObject prefabHouzi = null;
						if (random.Next(0, 2) == 0)
						{
							prefabHouzi = Resources.Load("Prefab/Langren") as GameObject;
						}
						else
						{
							prefabHouzi = Resources.Load("Prefab/Xiabing") as GameObject;
						}
						
						GameObject houzi = Instantiate(prefabHouzi, v3End, roadGameObject.transform.rotation) as GameObject;
                        houzi.transform.Rotate(new Vector3(0, -180, 0));
                        
                        // Enemy blood grows per battle: the third battle gives monsterBasicBlood +
                        // 2 × monsterUpgradeBlood. Both prefabs are read through the Langren
                        // component.
                        houzi.GetComponent<Langren>().blood = StatConstant.monsterBasicBlood + StatConstant.monsterUpgradeBlood * (battleNumber-1);
                        
                        houzi.GetComponent<Langren>().level = battleNumber;
                    }
                    else if (ifCreateFushen)
                    {
                        GameObject prefabFushen = Resources.Load("Prefab/Fushen") as GameObject;
                        GameObject fushen = Instantiate(prefabFushen, v3End, roadGameObject.transform.rotation) as GameObject;
                        // Static references let the spawned object reach this runner.
                        Fushen.runnerBehaviour = this;
                        fushen.transform.parent = roadGameObject.transform;
                        fushen.transform.Rotate(new Vector3(10, -180, 0));
                        fushen.transform.localPosition = new Vector3(0, 3, 0);
                    }
                    RoadObjectManger.passQueue.Enqueue(roadGameObject);
                }
            }
        }
        // These run even when isBranch skipped spawning, so the cursor keeps moving.
        isNewPath = false;
        RoadObjectManger.moveMapCursor(1);
    }

    // 碰撞触发器
    void OnTriggerEnter(Collider other)
    {
        // Finish moves the runner 35 units back along its local z.
        if (other.gameObject.tag == "Finish")
        {
			// 回放
            transform.Translate(0f, 0f, -35f);
        }
        else if (other.gameObject.tag == "Stopper"
                || other.gameObject.tag == "LowStopper"
                || other.gameObject.tag == "FallStopper")
        {

            // A JINZHONGZHAO, JULINGZHENSHEN or ZHANSHENFUTI entry gives protection. A Stopper or
            // LowStopper is destroyed and costs the JINZHONGZHAO entry and visual, whichever of
            // the three gave protection. A FallStopper is ignored only under JULINGZHENSHEN and
            // otherwise falls through.
            if (propList.ContainsKey(propPrefix + (int)DAOJU_TYPE.DAOJU_JINZHONGZHAO) ||
				propList.ContainsKey(propPrefix + (int)DAOJU_TYPE.DAOJU_JULINGZHENSHEN) ||
				propList.ContainsKey(propPrefix + (int)DAOJU_TYPE.DAOJU_ZHANSHENFUTI))
            {
                AudioManager.GetSingleton().PlaySoundOnce(COMMON_SOUND.DESTROY_OBSTACLE, audioSourceOther);
				if (other.gameObject.tag == "Stopper" || other.gameObject.tag == "LowStopper")
					{
						propList.Remove(propPrefix + (int)DAOJU_TYPE.DAOJU_JINZHONGZHAO);
						if (playerProp.transform.FindChild(propPrefix + (int)DAOJU_TYPE.DAOJU_JINZHONGZHAO) != null)
						{
							Destroy(playerProp.transform.FindChild(propPrefix + (int)DAOJU_TYPE.DAOJU_JINZHONGZHAO).gameObject);
						}
                        ArenaUIController.AddBuff(DAOJU_TYPE.DAOJU_JINZHONGZHAO, 0);
                        Destroy(other.gameObject);
                    return;
				}
				else
				{
                    if (propList.ContainsKey(propPrefix + (int)DAOJU_TYPE.DAOJU_JULINGZHENSHEN))
						return;
				}
			}
            
             // While flying, every obstacle is passed.
             if (animator.GetBool("fly"))
            {
                return;
            }

           
            // A matching card is spent instead of failing, and the run goes on.
            if (other.gameObject.name.Contains("Effect_Prop_Thunder_01_Mix") && cardNum[2] > 0)
            {
                CardUIController.UseCard(Common.CARD_TYPE.bileika);
                cardNum[2]--;
                return;
            }
            if (other.gameObject.name.Contains("FireLine_Mix") && cardNum[1] > 0)
            {
                CardUIController.UseCard(Common.CARD_TYPE.bihuoka);
                cardNum[1]--;
                return;
            }
            if (other.gameObject.name.Contains("Effect_Prop_Arrow_01") && cardNum[0] > 0)
            {
                CardUIController.UseCard(Common.CARD_TYPE.bijianka);
                cardNum[0]--;
                return;
            }
			
            // FallStopper the obstacle
            //　调用闪避碰撞失败
            if (other.gameObject.tag == "FallStopper")
            {
                // Fall traps play a sound chosen by role, start the fall animation and move the
                // camera toward the runner. Other obstacles play the hit sound and set fail.
                if (currentRole.Equals(ROLE_TYPE.ROLE_HOUZI))
                {
                    AudioManager.GetSingleton().PlaySoundOnce(COMMON_SOUND.DROP_TRAP, audioSourceOther);
                }
                else
                {
                    AudioManager.GetSingleton().PlaySoundOnce(COMMON_SOUND.DROP_TRAP_FEMALE, audioSourceOther);
                }
                animator.SetBool("fall",true);
                FallFollow();
            }
            else
            {
                AudioManager.GetSingleton().PlaySoundOnce(COMMON_SOUND.SOUND_HIT, audioSourceOther);
                animator.SetBool("fail",true);
            }
            // Kept so Revive can remove this obstacle.
            FailtoRun();			
			hitStopper = other.gameObject;
		}
        else if (other.gameObject.tag == "Award")
        {
            // The award is hidden, and a pickup effect shows in front of the runner for one
            // second.
            other.gameObject.SetActive(false);
            // 特效
            GameObject efGameObject = GameObject.Find("Effect");
            GameObject efGo = efGameObject.transform.Find("Effect_Prop_Pick_01").gameObject;
            GameObject efGoM = Instantiate(efGo, transform.position, transform.rotation) as GameObject;
            efGoM.transform.parent = transform;
            efGoM.transform.Translate(new Vector3(0, 1.3f, 1.5f));
            efGoM.SetActive(true);
                
            Destroy(efGoM, 1f);
            if (other.gameObject.name.Equals("Coin"))//金币
            {
            	CardUIController.CreateCoinOrPeach(0, 1);
                AudioManager.GetSingleton().PlaySoundOnce(COMMON_SOUND.ADD_COIN, audioSourceOther);
                coinNumber += 1;
            }
			else if (other.gameObject.name.Equals("Chest"))//宝箱
			{
				// Adds 1 to 50 peaches exactly, ignoring awardScale.
				int addPeachNumber = random.Next(1, 51);	//生成的随机数(A<=N<B: A-1<N<=B-1)
				AudioManager.GetSingleton().PlaySoundOnce(COMMON_SOUND.PICKUP_PEACH, audioSourceOther);
				AddPantao(addPeachNumber);
                CardUIController.CreateCoinOrPeach(1, addPeachNumber);
            }
            else//桃子
            {
                AudioManager.GetSingleton().PlaySoundOnce(COMMON_SOUND.PICKUP_PEACH, audioSourceOther);
                AddPantao();
            }
        }
        else if (other.gameObject.tag == "Card")
        {
            // The card object's name must parse as a CARD_TYPE member. Its value indexes cardNum,
            // which has three slots.
            CARD_TYPE type = (CARD_TYPE)Enum.Parse(typeof(CARD_TYPE), other.gameObject.name);
            CardUIController.CreateCard(type);
            cardNum[(int)type]++;
        }
        else if (other.gameObject.tag == "Stone")
        {
			Fushen.isHit = true;
            AudioManager.GetSingleton().PlaySoundOnce(COMMON_SOUND.STONE_HIT, audioSourceOther);
        }
        else if (other.gameObject.tag == "Vine")
        {

            AudioManager.GetSingleton().PlaySoundOnce(COMMON_SOUND.VINE, audioSourceOther);
            
            // Starts a climb. MoveFun's callbacks later set climb to 2 on separation and to 0 on
            // touchdown.
            ifRollOrJump = true;
            animator.SetInteger("climb",1);

            MoveFun.separatedCallback = new MoveFun.SeparatedCallback(separatedCallback);
            MoveFun.touchdownCallback = new MoveFun.TouchdownCallback(touchdownCallback);
        }
        else if (other.gameObject.tag == "Prop")
        {
            AudioManager.GetSingleton().PlaySoundOnce(COMMON_SOUND.PICKUP_PROP, audioSourceOther);
            // A prop already carried under PlayerProp is only destroyed, but it is still counted
            // and can still start a buff below.
            if (playerProp.transform.FindChild(other.gameObject.name) == null)
            {
                if (other.gameObject.name.Equals(propPrefix + (int)DAOJU_TYPE.DAOJU_LAOJUNDANLU))
                {
                    other.gameObject.transform.parent = playerProp.transform;
                    other.gameObject.transform.localPosition = new Vector3(0.3f, 0.8f, -0.8f);
                    other.gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                    // Doubled here; RefreshBuff halves it when the buff ends.
                    awardScale = awardScale * 2;
                }
                else if (other.gameObject.name.Equals(propPrefix + (int)DAOJU_TYPE.DAOJU_FANTUAN))
                {
                    // Example: with fullBlood 100 and blood 90, +20 gives 110, which is capped at
                    // 100, and the HP slider gets 1.
                    blood += fullBlood * 0.2f;
                    if (blood > fullBlood)
                        blood = fullBlood;
                    Destroy(other.gameObject);
                    float value = blood / fullBlood;
                    ArenaUIController.SliderHp(value);
                }
                else if (other.gameObject.name.Equals(propPrefix + (int)DAOJU_TYPE.DAOJU_YIWANFAN))
                {
                    blood += fullBlood * 0.5f;
                    if (blood > fullBlood)
                        blood = fullBlood;
                    Destroy(other.gameObject);
                    float value = blood / fullBlood;
                    ArenaUIController.SliderHp(value);
                }
                else if (other.gameObject.name.Equals(propPrefix + (int)DAOJU_TYPE.DAOJU_YINYANGHULU))
                {
                    other.gameObject.transform.parent = playerProp.transform;
                    other.gameObject.transform.localPosition = new Vector3(0f, 1.6f, 0.5f);
                }
                else if (other.gameObject.name.Equals(propPrefix + (int)DAOJU_TYPE.DAOJU_JINZHONGZHAO))
                {
                    other.gameObject.transform.parent = playerProp.transform;
                    other.gameObject.transform.localScale = Vector3.one;
                    other.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                }
                else if (other.gameObject.name.Equals(propPrefix + (int)DAOJU_TYPE.DAOJU_JULINGZHENSHEN))
                {
                    // Stopping RemoveJuLing keeps a pending revive timer from removing the new
                    // JULINGZHENSHEN entry.
                    StopCoroutine("RemoveJuLing");
                    StartCoroutine(ScaleUp(1.5f));
                    Destroy(other.gameObject);
                }
                else if (other.gameObject.name.Equals(propPrefix + (int)DAOJU_TYPE.DAOJU_ZHANSHENFUTI))
                {
                    other.gameObject.transform.parent = playerProp.transform;
                    other.gameObject.transform.localPosition = new Vector3(-0.2f, 1, -1.5f);
                    other.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(-41, 60, 95));
                }
                // Disabling the collider stops this prop from triggering again. Healing items are
                // not kept in propList.
                other.enabled = false;
                if (!other.gameObject.name.Equals(propPrefix + (int)DAOJU_TYPE.DAOJU_FANTUAN) && !other.gameObject.name.Equals(propPrefix + (int)DAOJU_TYPE.DAOJU_YIWANFAN))
                {
					if (!propList.ContainsKey(other.gameObject.name))
					{
						propList.Add(other.gameObject.name, other.gameObject.name);
					}
                }
                
            }
            else
            {
                Destroy(other.gameObject);
            }
            if (other.gameObject.name.StartsWith(propPrefix))
            {
                // The text after propPrefix ("Prop_") is the usePropNum index. The name must end
                // in a number below 20.
                ++usePropNum[int.Parse(other.gameObject.name.Substring(propPrefix.Length))];
            }
            // Battle props named with MAGIC_PREFIX add to this run's stock, and to the prop UI
            // during a battle.
            if (other.gameObject.name.Equals(ArenaConstant.MAGIC_PREFIX + (int)PROP_TYPE.PROP_DINGSHENFU))
            {
                if (ifBattling)
                    PropUIController.GetProp(PROP_TYPE.PROP_DINGSHENFU, 1);
                ++propNumThisSet[1];
                Destroy(other.gameObject);
            }
            else if (other.gameObject.name.Equals(ArenaConstant.MAGIC_PREFIX + (int)PROP_TYPE.PROP_BAOHUZHAO))
            {
                if (ifBattling)
                    PropUIController.GetProp(PROP_TYPE.PROP_BAOHUZHAO, 1);
                ++propNumThisSet[0];
                Destroy(other.gameObject);
            }
            else if (other.gameObject.name.Equals(ArenaConstant.MAGIC_PREFIX + (int)PROP_TYPE.PROP_JINGGANGZHUO))
            {
                if (ifBattling)
                {
                    PropUIController.GetProp(PROP_TYPE.PROP_JINGGANGZHUO, 1);
                }
                ++propNumThisSet[2];
                Destroy(other.gameObject);
            }
            else if (!other.gameObject.name.Equals(propPrefix + (int)DAOJU_TYPE.DAOJU_FANTUAN) && !other.gameObject.name.Equals(propPrefix + (int)DAOJU_TYPE.DAOJU_YIWANFAN) && other.gameObject.name.StartsWith(propPrefix))
            {
				// Buff length grows by 0.4 s per level above 1 and is truncated. Example: if
				// defaultPropEffectTime were 8, level 3 would give 8.8, so 8.
				int effectTime = (int)(StatConstant.defaultPropEffectTime + 0.4 * (DataReadWrite.GetSingleton().GetDaoJuLevel ((DAOJU_TYPE)(int.Parse(other.gameObject.name.Substring (propPrefix.Length)))) - 1));
                ArenaUIController.AddBuff((DAOJU_TYPE)(int.Parse(other.gameObject.name.Substring(propPrefix.Length))), effectTime);
            }
        }
        else if (other.gameObject.tag == "Attack")
        {
            AudioManager.GetSingleton().PlaySoundOnce(COMMON_SOUND.ATTACK_HIT, audioSourceOther);
            // Enemy attacks do damage only when no shield child exists, and the damage grows by
            // monsterUpgradeHurt for each battle after the first.
            if (transform.FindChild("shield") == null)
            {
                blood = blood - StatConstant.monsterAttackBasicHurt - (battleNumber - 1) * StatConstant.monsterUpgradeHurt;

            }

            // Blood below 1 ends the run; the slider still updates with the ratio.
            if (blood < 1)
            {
                animator.SetBool("fail", true);
                FailtoRun();
            }
            float value = blood / fullBlood;
            ArenaUIController.SliderHp(value);
        }
    }

    /// <summary>
    /// Separation from the vine: climb moves to 2 and the vine is released from its parent.
    /// </summary>
    public void separatedCallback(Transform tfVine, Transform tfRole)
    {
        animator.SetInteger("climb", 2);
        tfVine.parent = null;
    }
    public void touchdownCallback(Transform tfVine, Transform tfRole)
    {
        // Landing ends the climb, and the vine is destroyed one second later.
        animator.SetInteger("climb", 0);
        Destroy(tfVine.gameObject, 1f);
    }

    IEnumerator LoadScene()
    {
        // Loads map1_2 with activation turned off, so this coroutine alone does not switch scenes.
        AsyncOperation async = Application.LoadLevelAsync("map1_2");
        async.allowSceneActivation = false;
        yield return async;
    }


    #region	侧滑翻滚右跳处理及动作

    /// <summary>
    /// Shifts the runner 0.25 units left per unpaused frame while waitTime, stepped down by 0.01
    /// from 0.04, stays positive. It then allows new moves and clears the left parameter.
    /// </summary>
    IEnumerator Fade()
    {
        float waitTime = 0.04f;
        while (waitTime > 0)
        {
            // A pause holds the step without using up waitTime.
            while (ifPause)
                yield return null;
            	transform.Translate(-0.25f, 0.0f, 0.0f);
            yield return null;
            waitTime -= 0.01f;
        }
        ifRollOrJump = false;
        animator.SetBool("left",false);
    }
    /// <summary>
    /// Grows the uniform scale by deltaTime per frame, then sets it exactly. Example: going from 1
    /// to 1.5 takes about half a second.
    /// </summary>
    IEnumerator ScaleUp(float scale)
    {
        float sc = transform.localScale.x;
        while (sc < scale)
        {
            transform.localScale = new Vector3(sc, sc, sc);
            yield return null;
            sc += Time.deltaTime;
        }
        transform.localScale = new Vector3(scale, scale, scale);
    }
    /// <summary>
    /// Shrinks to scale, then removes the JULINGZHENSHEN entry, so protection lasts until the
    /// shrink is done.
    /// </summary>
    IEnumerator ScaleDown(float scale)
    {
        float sc = transform.localScale.x;
        while (sc > scale)
        {
            transform.localScale = new Vector3(sc, sc, sc);
            yield return null;
            sc -= Time.deltaTime;
        }
        transform.localScale = new Vector3(scale, scale, scale);
        propList.Remove(propPrefix + (int)DAOJU_TYPE.DAOJU_JULINGZHENSHEN);
    }

    /// <summary>
    /// Mirror of Fade for a right step.
    /// </summary>
    IEnumerator RFade()
    {
        float waitTime = 0.04f;
        while (waitTime > 0)
        {
            while (ifPause)
                yield return null;
            transform.Translate(0.25f, 0.0f, 0.0f);
            yield return null;
            waitTime -= 0.01f;
        }
        ifRollOrJump = false;
        animator.SetBool("right",false);
    }
    
    /// <summary>
    ///		Camera跟随 滑动效果
    /// </summary>
    /// <param name = "gameObject">需要跟随的对象</param>
    /// <returns></returns>
    IEnumerator CameraFollow(GameObject gameObject)
    {
        {
            // Rise phase: for 0.33 s the camera, pet and props move up 3.5 units per second, about
            // 1.15 units in all, and the shield moves 6 per second.
            float waitTime = 0.33f;
            while (waitTime > 0)
            {
                if (gameObject != null)
                {
                    gameObject.transform.Translate(0f, 3.5f * Time.deltaTime, 0f);
                    if (pet != null)
                        pet.transform.Translate(0f, 3.5f * Time.deltaTime, 0f);
                    playerProp.transform.Translate(0f, 3.5f * Time.deltaTime, 0f);
                    if (transform.FindChild("shield") != null)
                        (transform.FindChild("shield")).Translate(0, 6f * Time.deltaTime, 0);
                }
                yield return null;
                waitTime -= Time.deltaTime;
            }
        }
        {
            // Fall phase mirrors the rise.
            float waitTime = 0.33f;
            while (waitTime > 0)
            {
                if (gameObject != null)
                    gameObject.transform.Translate(0, -3.5f * Time.deltaTime, 0);
                if (pet != null)
                    pet.transform.Translate(0f, -3.5f * Time.deltaTime, 0f);
                playerProp.transform.Translate(0f, -3.5f * Time.deltaTime, 0f);

                if (transform.FindChild("shield") != null)
                    (transform.FindChild("shield")).Translate(0, -6f * Time.deltaTime, 0);
                yield return null;
                waitTime -= Time.deltaTime;
            }
        }
        // Ending at fixed positions removes drift from uneven frame times: camera y 3, pet at
        // (0.5, 1.2, 0), props at the origin and shield at (0, 0.8, 0).
        Vector3 vc = gameObject.transform.localPosition;
        vc.y = 3f;
        gameObject.transform.localPosition = vc;
        if (pet != null)
            pet.transform.localPosition = new Vector3(0.5f, 1.2f, 0);
        playerProp.transform.localPosition = new Vector3(0f, 0f, 0f);
        if (transform.FindChild("shield") != null)
            (transform.FindChild ("shield")).localPosition = new Vector3(0, 0.8f, 0);
    }

    /// <summary>
    /// Intro drop from the start height to the ground, carrying Start_Camera as a child. Landing
    /// sets launch.
    /// </summary>
    IEnumerator JumpForward()
    {
        GameObject camera = GameObject.Find("Start_Camera");
        camera.transform.parent = this.transform;
        while (transform.position.y > 0.0f)
        {
            // Per second the runner drops about 5.997 units and moves 13.493 forward, a 2.25
            // ratio. The camera's 4 down and 15 forward are 0.667 and 2.50125 times that drop. The
            // last partial step uses the same ratios on the remaining height, so the runner lands
            // at exactly y 0.
            if (transform.position.y >= 1.4992504f * 4 * Time.deltaTime)
            {
                transform.Translate(0, -1.4992504f * 4 * Time.deltaTime, 13.493254f * Time.deltaTime);
                camera.transform.Translate(0, -4f * Time.deltaTime, 15f * Time.deltaTime);
            }
            else
            {
                float deviation = transform.position.y;
                transform.Translate(0, -deviation, 2.25f * deviation);
                camera.transform.Translate(0, -(0.667f * deviation), 2.50125f * deviation);
            }
            yield return null;
        }
		launch = true;
    }
    #endregion	侧滑翻滚右跳处理及动作

    #region	SWS动态组合区域
    /// <summary>
    /// Returns a new array with First followed by Second; lengths 3 and 4 give 7.
    /// </summary>
    public Transform[] MergerArray(Transform[] First, Transform[] Second)
    {
        Transform[] merged = new Transform[First.Length + Second.Length];
        First.CopyTo(merged, 0);
        Second.CopyTo(merged, First.Length);

        return merged;
    }
    /// <summary>
    /// Moves every waypoint of the named path by the offset that brings the first one onto
    /// endPoint, keeping their spacing, and changes the shared path's transforms. Example: a first
    /// waypoint at (0,0,0) and endPoint (0,0,30) shift every waypoint 30 on z.
    /// </summary>
    static Transform[] updateWaypoint(Vector3 endPoint, string pathName)
    {
        SWS.splinePath path = SWS.WaypointManager.Paths[pathName];
        Transform[] trs = path.waypoints;
        Vector3 v3 = trs [0].position;
        Vector3 increment = endPoint - v3;

        for (int i = 0; i < trs.Length; i++)
        {
            Vector3 pv = trs[i].position;
            pv += increment;
            trs[i].position = pv;
        }
        return trs;
    }

    /// <summary>
    /// Chains the next path at endPoint, then updates speed staging from elapsed time.
    /// </summary>
    public void  addPath(Transform endPoint)
    {
        string pathName = RoadObjectManger.getCurrentWay();
        if (transform.parent != null)
        {
            // PathRunner's rotation is reset to the accumulated pathRotation whenever it has
            // turned.
            if (transform.parent.rotation.y != 0 || transform.parent.rotation.z != 0)
            {
                transform.parent.rotation = Quaternion.Euler(RoadObjectManger.pathRotation);
            }

        }

       	// The path template two cursor steps back is moved to endPoint and turned by pathRotation.
       	// Curved pieces then add their turn for later paths.
       	Transform t = SWS.WaypointManager.Paths [RoadObjectManger.roadPrefab [RoadObjectManger.MapCursorBackward (2)]].gameObject.transform;
        t.position = endPoint.position;
		t.rotation = new Quaternion(0,0,0,0);
		t.Rotate(RoadObjectManger.pathRotation);
        for (int i = 0; i < ArenaConstant.CURVED_MAP.Length; i++ )
        {
            if (pathName.Equals(ArenaConstant.CURVED_MAP[i]))
            {
                RoadObjectManger.pathRotation.y = RoadObjectManger.pathRotation.y + ArenaConstant.CURVED_MAP_Y[i];
                break;
            }
        }
        if (IsCurvePath(pathName))
        {
			walkeriM1.pathType = PathType.Curved;
        }
        else
        {
			walkeriM1.pathType = PathType.Linear;
        }
        walkeriM1.SetPath(SWS.WaypointManager.Paths[RoadObjectManger.roadPrefab[RoadObjectManger.MapCursorBackward (2)]]);
        // Makes Update call addRoad when the walker reaches waypoint 0 of this path.
        isNewPath = true;
        float battlingTimeDuration = 0;
        // The keys are built from INIT_SPEED + i - 1, so for i from accCount down to 1 this covers
        // every speed from INIT_SPEED + accCount - 1 down to INIT_SPEED itself, as in CalScore.
        for (int i = accCount; i > 0; i--)
        {
            if(battlePeriodTimeDic.ContainsKey(battlingSpeed + (ArenaConstant.INIT_SPEED + i-1)))
            {
                battlingTimeDuration += battlePeriodTimeDic[battlingSpeed + (ArenaConstant.INIT_SPEED + i-1)];
            }
        }
        // At most one speed step per call. Example: if TIME_ACC were 20 with accCount 2, a
        // realTimePass of 45 passes 40, so speed rises by 1 and accCount becomes 3; at 30,
        // restAccDis becomes speed × 10.
        float realTimePass = Time.time - pauseTime - startTime - battlingTimeDuration;
        float currentSpeedTime = accCount * ArenaConstant.TIME_ACC;
        if (realTimePass > currentSpeedTime)
        {
            walkeriM1.speed += 1;
            accCount += 1;
        }
        else
        {
            restAccDis = walkeriM1.speed * (currentSpeedTime - realTimePass);
        }
    }

    public bool IsCurvePath(string pathName)
    {
        // Linear search of CURVED_MAP, choosing a curved or linear walk in addPath.
        for (int i = 0; i < ArenaConstant.CURVED_MAP.Length; i++)
        {
            if (pathName.Equals(ArenaConstant.CURVED_MAP[i]))
            {
                return true;
            }
        }
        return false;
    }

    #endregion  动态组合

    #region 游戏结束处理
    ///	<summary>
    ///	失败动作
    ///	</summary>
    public virtual void FailtoRun()
    {
        // Stops the walker and marks the run stopped. The fail clip plays unless falling, and in
        // battle the enemy animator stays frozen until Revive.
        walkeriM1.Stop();
        isStop = true;

        if (!animator.GetBool("fall"))
            PlaySound(SOUND_TYPE.SOUND_FAIL, false);

        if (ifBattling)
        {
            GameObject enemy = GameObject.FindWithTag("Enemy");
            if (enemy != null)
                enemy.GetComponent<Animator>().enabled = false;
        }
    }
    #endregion 游戏结束处理

    #region 道具动态添加区域
    /// <summary>
    /// Replaces any current shield with a new one that lives 5 seconds. Because the removal
    /// coroutine restarts each time, the propList entry goes 5 seconds after the latest call.
    /// </summary>
    protected void LoadShield()
    {
        if (transform.FindChild("shield") != null)
            Destroy(transform.FindChild("shield").gameObject);
        GameObject prefab = propObject.transform.Find("ForceShieldMobile").gameObject;
        GameObject shield = Instantiate(prefab, this.gameObject.transform.position, transform.rotation) as GameObject;
        shield.transform.parent = transform;
        shield.SetActive(true);
        shield.name = "shield";
        shield.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        shield.transform.localPosition = new Vector3(0, 0.8f, 0);
        Destroy(shield, 5);
        if (!propList.ContainsKey(ArenaConstant.MAGIC_PREFIX + (int)PROP_TYPE.PROP_BAOHUZHAO))
            propList.Add(ArenaConstant.MAGIC_PREFIX + (int)PROP_TYPE.PROP_BAOHUZHAO, ArenaConstant.MAGIC_PREFIX + (int)PROP_TYPE.PROP_BAOHUZHAO);
        StopCoroutine("RemoveMagicFromList");
        StartCoroutine("RemoveMagicFromList");
    }
    protected void LoadBraceletMagic()
    {
        // Spawned at height 2 over the runner and sent spinning at the Enemy-tagged object.
        // LoadStopMagic does the same without the spin.
        GameObject prefab = propObject.transform.Find("huan").gameObject;
        GameObject magic = Instantiate(prefab, this.gameObject.transform.position, transform.rotation) as GameObject;
        magic.transform.parent = transform;
        magic.name = ArenaConstant.MAGIC_PREFIX + (int)PROP_TYPE.PROP_JINGGANGZHUO;
        magic.transform.localPosition = new Vector3(transform.localPosition.x, 2, 0);
        GameObject enemy = GameObject.FindWithTag("Enemy");
        StartCoroutine(MagicAttack(magic, enemy, true));
    }
    protected void LoadStopMagic()
    {
        GameObject prefab = propObject.transform.Find("fu").gameObject;
        GameObject magic = Instantiate(prefab, this.gameObject.transform.position, transform.rotation) as GameObject;
        magic.transform.parent = transform;
        magic.transform.localPosition = new Vector3(transform.localPosition.x, 2, 0);
        magic.name = ArenaConstant.MAGIC_PREFIX + (int)PROP_TYPE.PROP_DINGSHENFU;
        GameObject enemy = GameObject.FindWithTag("Enemy");
        StartCoroutine(MagicAttack(magic, enemy, false));
    }
    public GameObject LoadResourcesGameObject(string path)
    {
        // Loads a Resources prefab and instantiates it, logging and returning null when nothing
        // loads.
        UnityEngine.Object obj = Resources.Load(path);
        if (obj == null)
        {
            Debug.LogError("LoadResourcesGameObject Error:" + path);
            return null;
        }
        return path == null ? null : Instantiate(obj) as GameObject;
    }
    /// <summary>
    /// After 0.2 s the magic turns toward the enemy each frame and moves forward at i·300 units per
    /// second. i counts elapsed seconds, so it speeds up, and it is destroyed after about 1 s.
    /// </summary>
    IEnumerator MagicAttack(GameObject magic, GameObject enemy, bool ifRotate)
    {
        Quaternion quat = magic.transform.localRotation;
        yield return new WaitForSeconds(0.2f);
        float i = 0;
        while (i<1)
        {
            if (magic != null && enemy != null)
            {
                magic.transform.LookAt(enemy.transform);
                magic.transform.Translate(Vector3.forward * (i * 300) * Time.deltaTime);
                if (ifRotate)
                    magic.transform.GetChild(0).Rotate(0, 30, 0);
                yield return null;
            }
            i += Time.deltaTime;
        }
        Destroy(magic);
    }
    #endregion 道具动态添加区域

    #region 从障碍物中死亡后添加区域
    public void FallFollow()
    {
        // Moves the camera toward the fallen runner; FollowRoleRevive reverses this.
        StartCoroutine(FollowRole());
    }
	//复活的代码
    public void Revive()
    {
		// Records the achievement. Outside battle, pauseTime grows by the dead interval minus 3 s:
		// dying at 100 and reviving at 110 adds 7.
		DataLogic.CompleteAchievement(Common.TASK_TYPE.REVIVE, true);
        if (!ifbattle)
        {
            pauseTime += Time.time - deadTime - 3f;
        }
        walkeriM1.StartMove();
        isStop = false;
        animator.SetBool("fail", false);
        blood = fullBlood;
        ArenaUIController.SliderHp(1f);
        reviveTime++;
        // Battle: unfreeze the enemy, turn back 180 degrees and reattach the camera at its saved
        // position.
        if (ifBattling)
        {
            GameObject enemy = GameObject.FindWithTag("Enemy");
            if (enemy != null)
                enemy.GetComponent<Animator>().enabled = true;
            transform.Rotate(0, 180, 0);
            mainCamera.transform.parent = transform;
            mainCamera.transform.localPosition = mainCameraVector3;

        }
        else if (animator.GetBool("fall"))
        {
            // Fall: clear it, grant a 2-second JULINGZHENSHEN entry so obstacles are passed while
            // restarting, and pull the camera back.
            animator.SetBool("fall", false);
            propList.Add(propPrefix + (int)DAOJU_TYPE.DAOJU_JULINGZHENSHEN, propPrefix + (int)DAOJU_TYPE.DAOJU_JULINGZHENSHEN);
            StartCoroutine(FollowRoleRevive());
            StartCoroutine("RemoveJuLing", 2);
        }
        else
        {
            // Other obstacle: dequeue and destroy queued obstacles up to and including the hit
            // one, matched by its name or parent name, unless it is a Shirenhua or
            // Effect_Prop_Arrow_01. The walker then restarts with 1 second of protection.
            GameObject go = null;
            if (hitStopper != null 
            	&& !hitStopper.name.Contains("Shirenhua")
            	&& !hitStopper.name.Contains("Effect_Prop_Arrow_01")
            	)
				while (RoadObjectManger.obstacleQueue.Count > 0)
				{
					go = (GameObject)RoadObjectManger.obstacleQueue.Dequeue();
					if (go != null)
					{
						if (hitStopper.name.Equals(go.name)
						    || (  hitStopper.transform.parent != null 
						        && go.name.Equals(hitStopper.transform.parent.gameObject.name)))
						{
							DestroyImmediate (go);
							break;
						}
						DestroyImmediate (go);
					}
				}

            walkeriM1.ResetMove(true);
            walkeriM1.StartMove();
            propList.Add(propPrefix + (int)DAOJU_TYPE.DAOJU_JULINGZHENSHEN, propPrefix + (int)DAOJU_TYPE.DAOJU_JULINGZHENSHEN);
            StartCoroutine("RemoveJuLing", 1);
            hitStopper = null;
        }

    }
    IEnumerator RemoveJuLing(int liveTime)
    {
        // Started by name so Revive and a JULINGZHENSHEN pickup can stop it with StopCoroutine.
        yield return new WaitForSeconds(liveTime);
        propList.Remove(propPrefix + (int)DAOJU_TYPE.DAOJU_JULINGZHENSHEN);
    }
    IEnumerator FollowRole()
    {
        // For about a second the camera looks at the runner and moves 6 units per second along z
        // in the runner's space.
        float i = 0;
        while (i<1)
        {
            mainCamera.transform.LookAt(transform);
            mainCamera.transform.Translate(new Vector3(0, 0, 6f * Time.deltaTime), this.transform);
            yield return null;
            i += Time.deltaTime;
        }
    }
    IEnumerator FollowRoleRevive()
    {
        // Mirror of FollowRole, ending by restoring the stored camera pose exactly.
        float i = 0;
        while (i<1)
        {
            mainCamera.transform.LookAt(transform);
            mainCamera.transform.Translate(new Vector3(0, 0, -6f*Time.deltaTime), this.transform);
            yield return null;
            i += Time.deltaTime;
        }
        mainCamera.transform.localPosition = mainCameraVector3;
        mainCamera.transform.localRotation = mainCameraQuaternion;
    }
    IEnumerator RemoveMagicFromList()
    {
        // Paired with LoadShield, which restarts it so the entry lasts 5 seconds after the latest
        // shield.
        yield return new WaitForSeconds(5);
        propList.Remove(ArenaConstant.MAGIC_PREFIX + (int)PROP_TYPE.PROP_BAOHUZHAO);
    }
    #endregion  结束添加

    #region 战斗中的攻击区域
    /// <summary>
    /// Names the attack with the next attackNum and pushes it forward at walker speed plus 15 for
    /// 1.5 s. If it still exists and a battle is on, its number is recorded in missAttackDic;
    /// attackNum 4 gives the key "4".
    /// </summary>
    protected IEnumerator ForwardBall(GameObject attackGo)
    {
        if (!audioSourceOther.isPlaying)
        {
            AudioManager.GetSingleton().PlaySoundOnce(COMMON_SOUND.ATTACK, audioSourceOther);
        }	
        
        attackGo.name = ArenaConstant.playerAttack + attackNum;
        attackNum++;
        float j = 1.5f;
        while (j > 0)
        {
            if (attackGo != null)
            {
                attackGo.transform.Translate(Vector3.forward * (walkeriM1.speed + 15) * Time.deltaTime);
              
            }
            yield return null;
            j -= Time.deltaTime;
        }
        if (attackGo != null && ifBattling)
        {
            missAttackDic.Add(attackGo.name.Substring(ArenaConstant.playerAttack.Length), "Y");
        }
        Destroy(attackGo);
        
    }
    #endregion	发射

    #region 战斗中摄像向成功解决离敌人
    /// <summary>
    /// Three phases bring Start_Camera to the runner. It slides left while still ahead of the
    /// runner, then drops and centres at walker speed 9 until the runner is 5.8 units past it.
    /// Attached to the runner at speed 15, it drifts left and down until x reaches 0, then hands
    /// over to the main camera and sets speed to INIT_SPEED.
    /// </summary>
    protected IEnumerator CameraTrail(GameObject camGo)
	{
		int moveSpeed = 8;
		int moveSpeedLeft = 3; 
		// 变换插值补偿
		while( (camGo.transform.position.z - this.transform.position.z) > 0	)
		{
			if (camGo != null)
			{
                if (camGo.transform.position.x - this.transform.position.x < 6)
                {
                    camGo.transform.Translate(Vector3.left * moveSpeedLeft * Time.deltaTime);
                }
			}
	        camGo.transform.LookAt(this.transform);
			yield return null;
		}

		if (walkeriM1 != null)
		{
			walkeriM1.ChangeSpeed(9f);
		}
		while( (this.transform.position.z - camGo.transform.position.z) < 5.8f)
		{
			if (camGo != null)
			{
				Vector3 orgPos = camGo.transform.position;
				if (camGo.transform.position.x - this.transform.position.x > 0)
				{
					 orgPos += Vector3.left * moveSpeedLeft * Time.deltaTime;
				}
				if (camGo.transform.position.y - this.transform.position.y > 3)
				{
					 orgPos += Vector3.down * moveSpeed * Time.deltaTime;
				}
				
				camGo.transform.position = orgPos;
			}
	        camGo.transform.LookAt(this.transform);
			yield return null;
		}
		
		if (walkeriM1 != null)
		{
			walkeriM1.ChangeSpeed(15f);
		}
		// 变换插值补偿完毕
		
		// setParent
		camGo.transform.parent = this.transform; 
		while (camGo.transform.position.x > 0)
		{
			if (camGo != null)
			{
				Vector3 orgPos = camGo.transform.position;
					orgPos +=  Vector3.left * moveSpeedLeft * Time.deltaTime;

				if (camGo.transform.position.y - this.transform.position.y > 3)
				{
					orgPos += Vector3.down * moveSpeed * Time.deltaTime;
				}
				camGo.transform.position = orgPos;
			}
	        camGo.transform.LookAt(this.transform);
			yield return null;
		}
		
		// hide camera
		mainCamera.SetActive(true);
		camGo.SetActive(false);
		
		// decelerate
		if (walkeriM1 != null)
		{
			walkeriM1.ChangeSpeed(ArenaConstant.INIT_SPEED);
		}
	}
    #endregion	战斗中摄像向成功解决离敌人
}
