/*
 * Runs a monster that waits on the path until the runner comes within 15 units, then parents
 * itself to the runner, starts battle mode and attacks with projectiles, a sweep, fire and a
 * portal jump. Update handles pausing, the engagement check, the portal attack's timed
 * repositioning and the homing cutoff. Attack calls Move and then picks an attack; these share
 * pos, moveTime, portalAttackTime and the current normalAttack object. OnTriggerEnter applies hit
 * damage, may drop props through DropProp, and on death resets battle state in RunnerBehaviour and
 * RoadObjectManger, grants experience, saves progress and rolls a food drop.
 */
using UnityEngine;
using System.Collections;
using System;

public class Langren : MonoBehaviour
{
	public GameObject deadObject;
	/// <summary>
	/// With this default, the health ratio sent to BossCheckpoint starts at 1/5, because Awake sets
	/// Maxblood to five times the same constant.
	/// </summary>
	public float blood=StatConstant.monsterBasicBlood;
	/// <summary>
	/// Seconds between sidestep decisions in Move.
	/// </summary>
	protected int moveInterval = 2; 
	protected float moveTime;
	protected Animator animator;
	protected System.Random ran = new System.Random();
	/// <summary>
	/// Net sidestep offset of -1, 0 or 1. Move steps back toward 0 before rolling a new one, and
	/// Update resets it to 0 after a portal attack.
	/// </summary>
	protected int pos;
	protected GameObject normalAttack;
	protected GameObject fireAttack;
	protected GameObject sweepAttack; //横扫
	/// <summary>
	/// Time.time when a portal attack began, or 0 when none is running. While nonzero, Update and
	/// Attack skip their normal work.
	/// </summary>
	protected float portalAttackTime;

	float Maxblood = 100;
	bool dingshenfuStop;
	/// <summary>
	/// Set to blood at engagement and added to role experience on death.
	/// </summary>
	int experience;
	protected string name="狼妖";
	private string GRADE_STR="MONSTER_GRADE";
	protected string headImg="langren_head";
    protected GameObject oppositeTarget;
	
	/// <summary>
	/// Attack number from which DropProp's next drop window is measured. A successful drop moves it
	/// past the hit number.
	/// </summary>
	int countStart = 15;
	int dropPeriod=7;
	
	public int level=1;
	
    /// <summary>
    /// Static, so only the first instance's Awake looks it up and later monsters reuse it.
    /// </summary>
    public static AudioSource assistAudioSource;//音效就绪播放控制器

    protected GameObject effect;
	
	void Awake()
	{
		Maxblood = StatConstant.monsterBasicBlood*5;
		if (assistAudioSource==null) {
           // Needs a "Sounds" object with an "AssistSound" child in the scene.
           assistAudioSource = GameObject.Find("Sounds").transform.FindChild("AssistSound").gameObject.GetComponent<AudioSource>();
		}

        effect = GameObject.Find("Effect");
	}

	protected void Start()
	{
		animator = gameObject.GetComponent<Animator>();
        // NormalAttack aims at this child of the monster.
        oppositeTarget = gameObject.transform.FindChild("OppositeTarget").gameObject;

		int monsterLeve=level;
		// The grade prefix stops at 6. For example, level 9 uses the key GRADE_STR+6.
		if(monsterLeve>6){
			monsterLeve=6;
		}
		string gradeStr =Localization.Get(GRADE_STR+monsterLeve);
		// Start runs once, so the grade prefix is added only once.
		name = gradeStr + name;
	}
	
	// Update is called once per frame
	void Update ()
	{
        // While paused or stopped, the animator is frozen and nothing else runs. Otherwise it is
        // turned back on unless the dingshenfu freeze is active.
        if(RunnerBehaviour.ifPause || RunnerBehaviour.isStop)
        {
            animator.enabled = false;
            return;
        }
		else  if(!dingshenfuStop)
        {
            animator.enabled = true;
        }
		
		// Engagement happens once. After the monster is parented to the runner, this check stops
		// matching.
		if (transform.parent != RunnerBehaviour.pathRunner.transform)
		{
            if (Math.Abs((transform.position - RunnerBehaviour.pathRunner.transform.position).magnitude) < 15)
			{
                transform.parent = RunnerBehaviour.pathRunner.transform;
				
				RunnerBehaviour.ifBattling = true;
				moveTime = Time.time;
				animator.SetBool("attack", true);
				// Clearing this means DropProp only sees misses recorded after this fight starts.
				RunnerBehaviour.missAttackDic.Clear();
				experience = (int)blood;
				ArenaUIController.BossCheckpoint(name,headImg,blood/Maxblood);
			}
		}

		// Portal timeline: the monster sits at z=20000 until 1 s has passed, then reappears at the
		// portal's x and z=2. At 2.5 s the portal is removed, the monster returns to z=15, and the
		// timer and pos are cleared.
		if (portalAttackTime != 0)
		{
			if (Time.time - portalAttackTime >= 1 && transform.localPosition.z > 2)
			{
				if (blood>0)
				{
					if(normalAttack!=null)
						transform.localPosition = new Vector3(normalAttack.transform.localPosition.x,0,2);
					else
						transform.localPosition = new Vector3(0,0,2);
				}
			}
			else if (Time.time - portalAttackTime >= 2.5f)
			{
				if(normalAttack!=null)
				    Destroy(normalAttack);
				if (blood>0)
				{
					transform.localPosition = new Vector3(0,0,15);
				}
				portalAttackTime = 0;
				pos = 0;	
			}
			// Skips the homing cutoff below while a portal attack is running.
			return;
		}
		// Higher levels keep homing closer to the target before letting the projectile fly
		// straight.
		if (level>2) flowEndDis=3.5f;
	    // Homing stops once the projectile is within flowEndDis of its target along z. For
	    // example, 17 − 13.2 = 3.8 stops homing at the default 4 but not at 3.5.
	    if(normalAttack!=null && normalAttack.GetComponent<EffectSettings>().Target!=null)		
		    if (normalAttack.transform.position.z - normalAttack.GetComponent<EffectSettings>().Target.transform.position.z < flowEndDis)
		    {
			    normalAttack.GetComponent<EffectSettings>().IsHomingMove = false;
		    }
	}

	float flowEndDis=4f;

	protected void Move()
	{
		// Only acts once every moveInterval seconds. Otherwise Move does nothing.
		if (Time.time - moveTime >= moveInterval)
		{
			if (pos > 0)
			{
				animator.SetBool("left", true);
				StartCoroutine("LFade");
				pos--;
			}
			else if (pos < 0)
			{
				animator.SetBool("right", true);
				StartCoroutine("RFade");
				pos++;
			}
			else
			{
				// Next's upper bound is exclusive, so the roll is -1, 0 or 1, and 0 means stand
				// still.
				pos = ran.Next(-1, 2);
				if (pos == -1)
				{
					animator.SetBool("left", true);
					StartCoroutine("LFade");
				}
				
				if (pos == 1)
				{
					animator.SetBool("right", true);
					StartCoroutine("RFade");
				}
			}
			moveTime = Time.time;

		// Below 50 blood, each movement tick has a 1-in-3 chance of a fire attack.
		if (blood < 50 && ran.Next(0, 3) == 0)
			{
				FireAttack();
			}
		}
	}
	
	//横扫
	protected void SweepAttack()
	{
		if(sweepAttack!=null)
			Destroy(sweepAttack);
		
		Vector3 temVec =gameObject.transform.position;
		GameObject sweepAttackPre = effect.transform.Find("Effect_Prop_LangRen_01").gameObject;
		
	    // The sweep is placed under PathRunner at local z=15. ForwardBall pushes it forward for
	    // 1.5 s, and it is destroyed after 2 s either way.
	    GameObject go = (GameObject)Instantiate(sweepAttackPre, temVec, transform.rotation);
		go.transform.parent=GameObject.Find("PathRunner").transform;
        go.transform.localPosition=new Vector3(0,0.2f,15);	
		go.SetActive(true);
        StartCoroutine(ForwardBall(go));
		Destroy(go, 2);
	}
	
	protected void Attack()
	{	
		// No new attack while a portal attack is running.
		if (portalAttackTime != 0)
		{
			return;
		}
		Move();
		
		
		AnimatorStateInfo stateInfo = gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
		if (stateInfo.IsName("Base Layer.NormalAttack"))
		{
			System.Random ran = new System.Random();
		  	// The previous projectile is removed before a new one is chosen.
		  	if(normalAttack!=null)        
               Destroy(normalAttack);		
			// Order of choice: below basic blood, a 1-in-4 portal. Otherwise a fresh 1-in-3 roll
			// triggers the sweep animation. Failing that, a tracking fireball above level 1, else
			// the basic bolt.
			if (blood < StatConstant.monsterBasicBlood && ran.Next(0, 4) == 0)
			{
				PortalAttack();
			} 
			else if(ran.Next(0, 3) == 0)
			{
				animator.SetTrigger("sweep");
			}
			else if(level>1)
			{
				TrackAttack();
			}
			else 
			{
				NormalAttack();
			}
		}
	}

	/// <summary>
	/// Spawns a portal at the monster's x and z=2 that homes on the player's bone. The monster
	/// hides at z=20000 and records the start time for Update's timeline. The portal lives 2 s.
	/// </summary>
	protected virtual void PortalAttack()
	{
        AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.PORTAL_ATTACK, assistAudioSource);
		GameObject efectForm = effect.transform.Find("Portal2Mobile").gameObject;
	    normalAttack = (GameObject)Instantiate(efectForm, transform.position, transform.parent.transform.rotation);
	    normalAttack.transform.parent = transform.parent;
		
		// Targets the player child named by RunnerBehaviour.bip01Str, which runner subclasses such
		// as LongnvBehaviour set.
		normalAttack.GetComponent<EffectSettings>().Target=GameObject.FindWithTag("Player").transform.FindChild(RunnerBehaviour.bip01Str).gameObject;

        normalAttack.transform.localPosition = new Vector3(transform.localPosition.x, 0, 2);
		normalAttack.SetActive(true);
		Vector3 vec = transform.localPosition;
		vec.z = 20000;
		transform.localPosition = vec;
		portalAttackTime = Time.time;
		Destroy(normalAttack, 2);
	}

	/// <summary>
	/// Homing fireball aimed at the player bone. It has no timed Destroy here, so the next Attack
	/// removes it before spawning another.
	/// </summary>
	protected void TrackAttack()
	{
		GameObject efectForm= effect.transform.Find("FireMeteor1").gameObject;
		normalAttack = (GameObject)Instantiate(efectForm, transform.position, transform.rotation);
	    normalAttack.transform.parent = transform.parent;
		
		normalAttack.transform.localRotation = efectForm.transform.localRotation;
		
		normalAttack.GetComponent<EffectSettings>().Target=GameObject.FindWithTag("Player").transform.FindChild(RunnerBehaviour.bip01Str).gameObject;
		
		normalAttack.transform.localPosition = new Vector3(transform.localPosition.x, 1.3f, 13);
		normalAttack.SetActive(true);
	}
	/// <summary>
	/// Aims at the monster's own OppositeTarget child and lives 2 s.
	/// </summary>
	protected void NormalAttack()
	{
		GameObject efectForm= effect.transform.Find("Frostbolt1").gameObject;
		
		normalAttack = (GameObject)Instantiate(efectForm, transform.position, transform.rotation);
	    normalAttack.transform.parent = transform.parent;
		
		normalAttack.transform.localRotation = efectForm.transform.localRotation;
        normalAttack.GetComponent<EffectSettings>().Target = this.oppositeTarget;
		
		normalAttack.transform.localPosition = new Vector3(transform.localPosition.x, 1.3f, 13);
		normalAttack.SetActive(true);
		Destroy(normalAttack, 2);
	}

	protected void FireAttack()
	{
        AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.FIRE_ATTACK, assistAudioSource);
		
		if(fireAttack!=null)
			Destroy(fireAttack);
		
		
		GameObject efectForm= effect.transform.Find("Fire3Mobile").gameObject;
		
		fireAttack = (GameObject)Instantiate(efectForm, transform.position, efectForm.transform.rotation);
	    fireAttack.transform.parent = transform.parent;
		
		// Shifted 3 units back along the runner's local z, then unparented so it stays put in the
		// world while the runner moves.
		Vector3 vec = fireAttack.transform.localPosition;
		vec.z=vec.z-3;
		fireAttack.transform.localPosition = vec;
		fireAttack.transform.localRotation = efectForm.transform.localRotation;
		fireAttack.transform.parent = null;
		
		fireAttack.GetComponent<EffectSettings>().Target = GameObject.Find("LangrenTarget");

		fireAttack.SetActive(true);
		Destroy(fireAttack, 2);
	}
	
	
	/// <summary>
	/// Reacts only to hits whose parent name contains playerAttack. The rest of that name is parsed
	/// as the attack number, and Int32.Parse throws if it is not numeric.
	/// </summary>
	void  DropProp(Collider other)
	{
		bool isDrop=true;
		if(other.transform.parent==null || !other.transform.parent.gameObject.name.Contains(ArenaConstant.playerAttack)){
			return;
		}
	
		int hitAttackNum = Int32.Parse(other.transform.parent.gameObject.name.Substring(ArenaConstant.playerAttack.Length));
	
		if(hitAttackNum<countStart){
			return;
		}
		// A drop needs no miss in the keys from hitAttackNum−countStart up to dropPeriod further.
		// With countStart 15, hit 20 checks "5" to "11". A drop then sets countStart to 27, so
		// hits below 27 return early.
		for(int i=hitAttackNum-countStart;i<(hitAttackNum-countStart+dropPeriod);i++)
		{
			if(RunnerBehaviour.missAttackDic.ContainsKey(i.ToString())){
				isDrop=false;
				break;
			}
		}
		if(isDrop){
			countStart=hitAttackNum+dropPeriod;
			// Next(1001,1004) yields 1001, 1002 or 1003, each picking one prop template.
			int randomNum =ran.Next(1001,1004);
			GameObject prefGo=null;
			if(randomNum==1001){
				prefGo =RunnerBehaviour.propObject.transform.Find("ForceShieldMobile").gameObject;
			}else if(randomNum==1003){
				prefGo =RunnerBehaviour.propObject.transform.Find("huan").gameObject;	
			}else if(randomNum==1002){
				prefGo =RunnerBehaviour.propObject.transform.Find("fu").gameObject;
			}
			
			prefGo=(GameObject) Instantiate(prefGo, prefGo.transform.position,prefGo.transform.rotation);
			// Parenting first places the prop 3 units ahead and 0.5 up in the monster's local
			// space. Unparenting then leaves it in the world.
			prefGo.transform.parent=transform;
			prefGo.transform.localPosition=new Vector3(0f,0.5f,3);
			// Named with MAGIC_PREFIX plus the number, the same scheme OnTriggerEnter matches prop
			// hits against.
			prefGo.name=ArenaConstant.MAGIC_PREFIX+randomNum;
			prefGo.transform.parent=null;
			
			Destroy(normalAttack, 2);
		}
	}
	
	
	void OnTriggerEnter(Collider other)
	{
        // The hit sound plays for every trigger, even on a dead monster.
        AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.ATTACK_HIT, assistAudioSource);
		
		// Once dead, the monster only removes whatever hit it.
		if (blood <= 0)
		{
			if (other.transform.parent != null && other.transform.parent.gameObject.name.Contains(ArenaConstant.playerAttack))
			{
				Destroy(other.transform.parent.gameObject);
			}
			else
			{
				Destroy(other.gameObject);
			}
			return;
		}
		
		if(other.gameObject.name.Equals(ArenaConstant.MAGIC_PREFIX + (int)Common.PROP_TYPE.PROP_JINGGANGZHUO) ){
			blood=blood-StatConstant.JinggangzhuoAttackHurt;
			Destroy(other.gameObject);
		}else if (other.gameObject.name.Equals(ArenaConstant.MAGIC_PREFIX + (int)Common.PROP_TYPE.PROP_DINGSHENFU)) {
			// Freeze: the flag keeps Update from turning the animator back on until ResumeAnimator
			// clears it after 5 s.
			animator.enabled=false;
			dingshenfuStop=true;
			Destroy(other.gameObject);
			StartCoroutine(ResumeAnimator());
		}
		else
		{
			DropProp(other);
			if(other.gameObject.tag == "PetAttack"){
				// Pet damage grows linearly with pet level. At petLevel 3 it is basic + 2 ×
				// upgrade.
				blood = blood - StatConstant.petAttackBasicHurt-(RunnerBehaviour.petLevel-1)*StatConstant.petAttackUpgradeHurt;	
			}else{
				// Role damage is (basic + (roleLevel−1) × upgrade) scaled by the current role's
				// ratio.
				blood = blood - (StatConstant.roleAttackBasicHurt+(RunnerBehaviour.roleLevel-1)*StatConstant.roleUpgradeHurt)*StatConstant.roleAttackRatio[(int)RunnerBehaviour.currentRole];
			}
		}
		
		ArenaUIController.BossCheckpoint(name,headImg,blood/Maxblood);
		
		// Death is checked as below 1, so a leftover 0.5 blood still counts as dead.
		if (blood < 1)
		{
			GameObject obj = (GameObject)Instantiate(deadObject, transform.position, deadObject.transform.rotation);
			Destroy(obj, 2);
            AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.MONSTER_DEAD, assistAudioSource);

			RunnerBehaviour.ifBattling = false;
            RunnerBehaviour.ifbattle = false;
			// Resets the attack counter that DropProp's numbering and missAttackDic keys use.
			RunnerBehaviour.attackNum = 1;
			RunnerBehaviour.missAttackDic.Clear();
            // Restores the placement table for the road the runner was on before the battle: -1
            // uses tl, 1 uses tr, and anything else uses the initial table.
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
			
			// Builds a new array so later cursor changes don't write into preBattleMapCusor.
			RoadObjectManger.mapPlacementCusor = new int[]{RoadObjectManger.preBattleMapCusor[0], RoadObjectManger.preBattleMapCusor[1]};
			RoadObjectManger.mapPlacementCusor[0] = RoadObjectManger.preBattleMapCusor[0] + 1;//每次打完怪兽后，前往+1现索引处放置地图道具
			
			
			
			
			
			GameObject ui_second = GameView.gobjPreset.transform.FindChild("ui_second").gameObject;
			ui_second.SetActive(false);
			
			// Xiabing subclass kills count as XIANGBING, and every other instance counts as
			// LANGREN.
			RunnerBehaviour.killMonsterNumPerType[(int)(this is Xiabing ? Common.MONSTER_TYPE.XIANGBING : Common.MONSTER_TYPE.LANGREN)]++;
			RunnerBehaviour.killMonsterNum++;
			int roleEexp =DataReadWrite.GetSingleton().GetRoleExp(RunnerBehaviour.currentRole);
			roleEexp+=experience;
		    DataReadWrite.GetSingleton().SaveRoleExp(RunnerBehaviour.currentRole,roleEexp);
			
			// Needed experience is L × upgradeExp + L(L−1)/2 × upgradeExpMore. At L=3 that is 3 ×
			// upgradeExp + 3 × upgradeExpMore. At most one level is gained per kill.
			float needRoleExp =RunnerBehaviour.roleLevel*StatConstant.roleUpgradeExp+RunnerBehaviour.roleLevel/2f*(RunnerBehaviour.roleLevel-1)*StatConstant.roleUpgradeExpMore;
			if(roleEexp>=needRoleExp){
				RunnerBehaviour.roleLevel++;
			    DataReadWrite.GetSingleton().SaveRoleLevel(RunnerBehaviour.currentRole,RunnerBehaviour.roleLevel);
				RunnerBehaviour.ifUpgrade=true;
				string tip =Localization.Get("TIP_UPGRADE");
				tip =tip.Replace("#", RunnerBehaviour.roleLevel.ToString());
				GameViewMessage.gameViewMessage.StartCoroutine(	MessageUIController.ShowMessageTip(tip,2.0f));
			}
			// Equality means the stage-pass save and tip happen only on the exact kill count.
			if(RunnerBehaviour.killMonsterNum==StatConstant.passStageOfKillMonster){
				DataReadWrite.GetSingleton().SaveCurrentStage(2);
				string tip =Localization.Get("TIP_PASS_STAGE");
				tip =tip.Replace("#", "1");
				GameViewMessage.gameViewMessage.StartCoroutine(	MessageUIController.ShowMessageTip(tip,3.0f));
			}
			// Roll 1–10: 1–4 (40%) drops fantuan, 5 (10%) drops mifan, and 6–10 drop nothing.
			int dropNum = ran.Next(1, 11);
            if (dropNum <5)
			{
				GameObject propPref = RunnerBehaviour.propObject.transform.FindChild("fantuan").gameObject;
				DropEnhanceBloodProp(propPref);
			}
			else if(dropNum==5)
			{
				GameObject propPref = RunnerBehaviour.propObject.transform.FindChild("mifan").gameObject;
				GameObject prop =(GameObject)Instantiate(propPref, transform.position,transform.rotation);
                prop.name = RunnerBehaviour.propPrefix + (int)Common.DAOJU_TYPE.DAOJU_YIWANFAN;
                prop.transform.parent = transform;
                // Placed 10 units behind the monster along its local z, then detached.
                prop.transform.localPosition = new Vector3(0f, 0.3f, -10);
				prop.transform.localRotation = Quaternion.Euler(-90f, 0f, 0f);
				prop.transform.parent = null;
			}

			// The current projectile is given 1 s more before removal.
			gameObject.SetActive(false);
			Destroy(normalAttack, 1);
			Destroy(gameObject);
		}
		
		// A player attack's parent object is consumed on every hit, including the killing one.
		if (other.transform.parent != null && other.transform.parent.gameObject.name.Contains(ArenaConstant.playerAttack))
		{
			Destroy(other.transform.parent.gameObject);
		}
		
	}
	
	
	/// <summary>
	/// Always names the prop as DAOJU_FANTUAN, whichever prefab is passed in.
	/// </summary>
	void DropEnhanceBloodProp(GameObject propPref)
	{
		GameObject prop =(GameObject)Instantiate(propPref, transform.position,transform.rotation);
        prop.name = RunnerBehaviour.propPrefix + (int)Common.DAOJU_TYPE.DAOJU_FANTUAN;
        prop.transform.parent = transform;
        prop.transform.localPosition = new Vector3(0f, 0f, -10);
		prop.transform.localRotation = Quaternion.Euler(-90f, 0f, 0f);
		prop.transform.parent = null;
	}
	
	/// <summary>
	/// Moves left at 10 units per fixedDeltaTime once per rendered frame until 0.09 s of fixed
	/// steps are used up. At 0.02 that is 5 frames and 1 unit in total, whatever the frame rate.
	/// </summary>
	IEnumerator LFade()
	{
		float t = 0.09f;
		while (t > 0)
		{
			transform.Translate(-10f * Time.fixedDeltaTime, 0, 0);
			yield return null;
			t -= Time.fixedDeltaTime;
		}
		animator.SetBool("left", false);
	}
	
	IEnumerator RFade()
	{
		float t = 0.09f;
		while (t > 0)
		{
			transform.Translate(10f * Time.fixedDeltaTime, 0, 0);
			yield return null;
			t -= Time.fixedDeltaTime;
		}
		animator.SetBool("right", false);
	}
	
	IEnumerator ResumeAnimator()
	{
		yield return new WaitForSeconds(5);
		animator.enabled = true;
		dingshenfuStop=false;
	}
	
    /// <summary>
    /// The parameter hides the component's gameObject. The null check covers an object destroyed
    /// during its 1.5 s flight at 25 units/s.
    /// </summary>
    protected IEnumerator ForwardBall(GameObject gameObject)
    {        
		float t = 1.5f;
        while (t > 0)
        {
			if(gameObject!=null){
            	gameObject.transform.Translate(Vector3.forward * 25 * Time.deltaTime);
			}
            yield return null;
            t -= Time.deltaTime;
        }
        Destroy(gameObject);
    }

}
