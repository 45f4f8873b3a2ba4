/*
 * Drives the main menu screen: it looks up its widgets by name in Awake, fills them from the
 * DataReadWrite store in the Init coroutine, and then answers button callbacks. At most one dialog
 * panel is open at a time. ShowPanel records it in mCurDlgType and hides the four main-UI objects,
 * and HidePanel clears the type and shows them again. The store is the one dialog that can replace
 * another: it remembers the previous type in mLastDlgType and reopens that dialog when the store
 * closes. Currency, score, role choice and audio settings are written back to DataReadWrite as
 * they change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameUIMngr : MonoBehaviour 
{
	//主面板对象
	private GameObject[] mMainUIObj = new GameObject[4];

	private GameObject mMoneyTipL; //潘桃
	private GameObject mMoneyTipR; //金币
	private GameObject mBestScore;
	private GameObject mRank;
	private GameObject mRoleList;
	private GameObject mRoleListRollView;

	/// <summary>
	/// Doubles as the child index in the RoleList carousel, the "Item" suffix in the roll view
	/// grid, and a Common.ROLE_TYPE value when cast.
	/// </summary>
	public int mCurRoleIndex;

	private GameObject mGameStartBtn;
	private GameObject mTipText;
	
	//面板维护
	public enum GAME_DIALOG_TYPE
	{
		DLG_ROLE_UPGRAD=0,
		DLG_ACTIVITY,
		DLG_TASK,
		DLG_MAP,
		DLG_SETTING,
		DLG_FRIENDS,
		DLG_STORE,
		DLG_NONE,
	};
	/// <summary>
	/// The dialog currently open. DLG_NONE means the main UI is showing, and ShowPanel refuses to
	/// open anything while this holds another value.
	/// </summary>
	public GAME_DIALOG_TYPE mCurDlgType = GAME_DIALOG_TYPE.DLG_NONE;
	/// <summary>
	/// Set only by ShowStorePanel so that HideStorePanelAndBack can reopen the dialog the store
	/// replaced. It is reset to DLG_NONE afterwards.
	/// </summary>
	public GAME_DIALOG_TYPE mLastDlgType = GAME_DIALOG_TYPE.DLG_NONE;
	
	private GameObject mRoleUpgradePanel;//角色界面面板
	private GameObject mSystemSettingPanel;//设置界面面板
	private GameObject mMusicSlider;
	private GameObject mSoundSlider;
	private GameObject mMusicCheck;
	private GameObject mSoundCheck;
	private AudioSource audioSource;
	public AudioSource audioSourceCommon;
	public GameObject friendRankingPanel;
	private GameObject activityPanel;
	private GameObject gameStart;
	private GameObject mMapPanel;
	private GameObject mStorePanel;
	private GameObject mStoreBtn;
	private GameObject mTaskPanel;
	private GameObject mTaskBtn;
	private GameObject UIRoot;
	private GameObject mStaticPanel;
	/// <summary>
	/// The first instance to wake keeps the slot. Later instances still run, but GetSingleton keeps
	/// returning the first one.
	/// </summary>
	public static GameUIMngr G_GameUIMngr=null;
	public static GameUIMngr GetSingleton()
	{
		return G_GameUIMngr;
	}

	private int _pantao;
	private int _coin;
	//潘桃
	public int PanTao {
		get {
			_pantao = DataReadWrite.GetSingleton().GetPanTao ();
			return _pantao;
		}
		set {
			_pantao = value;
			DataReadWrite.GetSingleton().SavePanTao(value);
			ShowPanTao(value);
		}
	}
	//金币
	public int Coin {
		get {
			_coin = DataReadWrite.GetSingleton().GetCoin ();
			return _coin;
		}
		set {
			_coin =value;
			DataReadWrite.GetSingleton().SaveCoin(value);
			ShowCoin(value);
		}
	}

	void Awake()
	{
		if (G_GameUIMngr==null)
		{
			G_GameUIMngr=this;
		}
		UIRoot = GameObject.Find("UI Root");
		mMoneyTipL = GameObject.Find("MoneyTipL");
		mMoneyTipR = GameObject.Find ("MoneyTipR");
		mBestScore = GameObject.Find("Best");
		mRank = GameObject.Find("Rank");
		mRoleList = GameObject.Find ("RoleList");
		mRoleListRollView = GameObject.Find ("RoleListRollView");

		mMainUIObj[0] = GameObject.Find("MainUI_Down");
		mMainUIObj[1] = GameObject.Find("MainUI_Left");
		mMainUIObj[2] = GameObject.Find("MainUI_Right");
		mMainUIObj[3] = GameObject.Find("UI_BackgroundScene");
		
		mCurDlgType = GAME_DIALOG_TYPE.DLG_NONE;
		
		mRoleUpgradePanel = UIRoot.transform.FindChild("RoleUpgradePanel").gameObject;
		// GameObject.Find returns only active objects, so the setting panel and both sliders must
		// be active when Awake runs. Init hides the panel afterwards. Panels fetched through
		// transform.FindChild can start inactive.
		mSystemSettingPanel = GameObject.Find("SystemSettingPanel");
		mMusicSlider = GameObject.Find ("MusicSlider");
		mSoundSlider = GameObject.Find ("SoundSlider");
		
		mMapPanel = UIRoot.transform.FindChild("MapPanel").gameObject;
		mStorePanel = UIRoot.transform.FindChild("StorePanel").gameObject;
		friendRankingPanel = this.transform.FindChild("Ui_Rank_Interface").gameObject;
		activityPanel = this.transform.FindChild("Ui_Mail_Interface").gameObject;

		mStoreBtn = GameObject.Find ("Store_Btn");
		mTaskBtn = GameObject.Find ("Task_Btn");
		
		// Task_Btn and GameStart_Btn both route to OnMouseClick, which tells them apart by object
		// name.
		UIEventListener.Get(mTaskBtn).onClick = OnMouseClick;
		mStaticPanel = GameObject.Find ("StaticPanel");

		mMusicCheck = mMusicSlider.transform.FindChild ("CheckBox").gameObject;
		mSoundCheck = mSoundSlider.transform.FindChild ("CheckBox").gameObject;
		mGameStartBtn = GameObject.Find ("GameStart_Btn");
		mTipText = GameObject.Find ("TipText");
		UIEventListener.Get (mGameStartBtn).onClick = OnMouseClick;
	}
	
	void Start()
	{
		gameStart = GameObject.Find("DataReadWrite");
		audioSource = gameStart.GetComponent<AudioSource>();
		audioSourceCommon = UIRoot.GetComponent<AudioSource>();
		DataReadWrite.SetViewport(640,1136);
		// StartCoroutine runs Init up to its first yield straight away, so the labels are already
		// filled before the Coin and PanTao assignments below.
		StartCoroutine("Init");
		Screen.SetResolution(640,1136,true);
		// Assigning the stored values back through the properties re-saves them and replays the
		// label tweens.
		Coin = DataReadWrite.GetSingleton().GetCoin();
		PanTao = DataReadWrite.GetSingleton().GetPanTao();
		if (GameViewMessage.traParent ==null)
		{
			GameViewMessage.traParent = UIRoot.transform;
		}
	}

	void Update()
	{
		// Escape, which is also what the Android back key reports, quits the game on any platform.
		if ((Application.platform == RuntimePlatform.Android 
		     && Input.GetKeyDown(KeyCode.Escape))||
		    Input.GetKeyDown(KeyCode.Escape))
		{
			PlatformSupport.QuitGame();
		}
	}
	
	/// <summary>
	/// Loads saved state into the menu. Panels are hidden only after the end of the frame, and
	/// hiding the role panel calls ChangeRoleIndex, which sets the start button for the stored
	/// role.
	/// </summary>
	public IEnumerator Init()
	{
		if (DataReadWrite.GetSingleton() == null)
		{
			gameObject.AddComponent<DataReadWrite>();
		}
		ShowCoin(DataReadWrite.GetSingleton().GetCoin());
		ShowPanTao (DataReadWrite.GetSingleton().GetPanTao());
		ShowBestScore(DataReadWrite.GetSingleton().GetHighScore());
		ShowFriendRank(DataReadWrite.GetSingleton().GetRanking());
		mCurRoleIndex = (int)DataReadWrite.GetSingleton().GetCurBattleRole();
		//游戏第一次运行时，始终激活第一个角色
		//游戏第一次运行时，默认选择角色
		mRoleList.GetComponent<RoleChange>().ChangeRole(mCurRoleIndex);
		// The role with ROLE_HOUZI is marked active on every run, so at least one role can always
		// start a game.
		DataReadWrite.GetSingleton().SaveRoleActive(Common.ROLE_TYPE.ROLE_HOUZI, true);
		
		SetLanguage();

		//从数据库中读取音量
		mMusicSlider.GetComponent<UISlider>().value = DataReadWrite.GetSingleton().GetMusicVolum();
		mSoundSlider.GetComponent<UISlider>().value = DataReadWrite.GetSingleton().GetSoundVolum();
		PlatformSupport.GetSingleton().isMusicOn (mMusicCheck, mSoundCheck);
		UpdateMusicSoundEnable();
		yield return new WaitForEndOfFrame();
		HideRolePanelAndBack();
		HideSettingPanelAndBack();
		HideMapPanelAndBack();
		HideStorePanelAndBack();
	}
	

	public void SetLanguage()
	{
		TextAsset CSVLoadFile= Resources.Load("XiYouLocalization", typeof(TextAsset)) as TextAsset;
		Localization.LoadCSV(CSVLoadFile);
		Localization.language = "Chinese";
	}
	
	//潘桃分数
	public void ShowPanTao(int nScore)
	{
		mMoneyTipL.transform.FindChild("Score").GetComponent<UILabel>().text=nScore.ToString();
		// The same Score child is looked up twice: once to set its text, then to replay its tween
		// from the start.
		mMoneyTipL.transform.FindChild("Score").GetComponent<UITweener>().PlayForward();
	}
	
	//金币数量
	public void ShowCoin(int nScore)
	{
		mMoneyTipR.transform.FindChild("Score").GetComponent<UILabel>().text = nScore.ToString ();
		mMoneyTipR.transform.FindChild("Score").GetComponent<UITweener>().PlayForward();
	}
	
	//最高分
	public void ShowBestScore(int nScore)
	{
		mBestScore.transform.FindChild("Number").GetComponent<UILabel>().text = nScore.ToString();
	}
	
	//排名
	public void ShowFriendRank(int Rank)
	{
		mRank.transform.FindChild("Number").GetComponent<UILabel>().text = Rank.ToString();
	}
	
	//角色选择
	public void ChangeRoleDown()
	{
		AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, audioSourceCommon);
		// Clamps at the last child rather than wrapping: with 3 roles, index 2 stays 2.
		// ChangeRoleUp clamps at 0 the same way.
		if(mCurRoleIndex < mRoleList.transform.childCount - 1)
		{
			mCurRoleIndex++;
		}
		
		ChangeRoleIndex(mCurRoleIndex);
	}
	
	public void ChangeRoleUp()
	{
		AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, audioSourceCommon);
		if (mCurRoleIndex > 0)
		{
			mCurRoleIndex--;
		}
		
		ChangeRoleIndex(mCurRoleIndex);
	}

	public void ChangeRoleIndex(int index)
	{
		mCurRoleIndex = index;
		mRoleList.GetComponent<RoleChange>().ChangeRole(mCurRoleIndex);
		// For index 1 this sends OnClick to Grid/Item1 so that the roll view highlights the same
		// role as the carousel.
		GameObject item = mRoleListRollView.transform.FindChild ("Grid").FindChild ("Item" + mCurRoleIndex).gameObject;
		item.SendMessage ("OnClick");
		//根据角色激活状态设置 开始游戏按钮是否可用
		if (DataReadWrite.GetSingleton().GetActivedRole((Common.ROLE_TYPE)mCurRoleIndex))
		{
			mGameStartBtn.GetComponent<UIButton>().isEnabled = true;
			ShowTipText(string.Empty);
		}
		else
		{
			ShowTipText("该角色还未激活，请到角色面板激活!");
			mGameStartBtn.GetComponent<UIButton>().isEnabled = false;
		}
	}

	public void ShowTipText(string tip)
	{
		mTipText.GetComponent<UILabel>().text = tip;
	}
	
	//更新角色面板
	public void ShowRolePanel()
	{
		AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, audioSourceCommon);
		ShowPanel(mRoleUpgradePanel, GAME_DIALOG_TYPE.DLG_ROLE_UPGRAD);
	}
	
	public void HideRolePanelAndBack()
	{
		HidePanel(mRoleUpgradePanel);
		//可能还没退出当前场景就已经点击角色面板里的信息，故需要在每次退出角色面板时更新角色信息
		GetSingleton().ChangeRoleIndex (mCurRoleIndex);
	}

	//更新设置面板
	public void ShowSettingPanel()
	{
		AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, audioSourceCommon);
		ShowPanel(mSystemSettingPanel, GAME_DIALOG_TYPE.DLG_SETTING);
	}
	
	public void HideSettingPanelAndBack()
	{
		HidePanel(mSystemSettingPanel);
	}

	//更新关卡面板
	public void ShowMapPanel()
	{
		AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, audioSourceCommon);
		ShowPanel(mMapPanel, GAME_DIALOG_TYPE.DLG_MAP);

	}
	
	//更新好友排名面板
	public void ShowFriendRankingPanel()
	{
		AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, audioSourceCommon);
		// Only sends the request, passing this manager. The panel itself is opened by
		// ShowFriendPanelCallBack.
		HttpService.GetSingleton().GetFriendList(this);
	}
	
	public void ShowActivityPanel()
	{
		AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, audioSourceCommon);

		HttpService.GetSingleton().GetActivityList (this);
	}

	public void ShowActivityPanelCallBack()
	{
		ShowPanel(activityPanel, GAME_DIALOG_TYPE.DLG_ACTIVITY);
		// Shares the opened panel through the static GameViewMail.gobjMail.
		GameViewMail.gobjMail = activityPanel;
		//点开好友面板时商城介入被隐藏，故当好友面板隐藏时商城按钮恢复
		mStoreBtn.SetActive (false);

	}

	public void ShowFriendPanelCallBack()
	{
		ShowPanel(friendRankingPanel, GAME_DIALOG_TYPE.DLG_FRIENDS);
		//点开好友面板时商城介入被隐藏，故当好友面板隐藏时商城按钮恢复
		mStoreBtn.SetActive (false);
	}

	
	public void HideActivityPanelAndBack()
	{
		AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, audioSourceCommon);
		HidePanel(activityPanel);
		mStoreBtn.SetActive (true);
	}

	public void AllMailClick()
	{
		AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, audioSourceCommon);
		HidePanel(activityPanel);
		mStoreBtn.SetActive (true);
	}

	public void HideMapPanelAndBack()
	{
		HidePanel(mMapPanel);
	}
	
	public void HideFriendRankingPanelAndBack()
	{
		AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, audioSourceCommon);
		HidePanel(friendRankingPanel);
		mStoreBtn.SetActive (true);
	}

	public void ShowTaskPanel()
	{
		// A fresh copy of the prefab is instantiated on each call, and HideTaskPanelAndBack
		// destroys it.
		GameObject obj = Resources.Load("UIPrefab/TaskPanel") as GameObject;
		//任务面板初始隐藏,此处重新显示出来
		mTaskPanel  = Instantiate(obj) as GameObject;
		// Setting transform.parent keeps the world scale, so localScale is reset to 1 to fit the
		// UI root's scale.
		mTaskPanel.transform.parent = transform;
		mTaskPanel.transform.localScale = new Vector3(1,1,1);
		ShowPanel(mTaskPanel, GAME_DIALOG_TYPE.DLG_TASK);
		mStoreBtn.SetActive (false);
	}
	
	public void HideTaskPanelAndBack()
	{
		AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, audioSourceCommon);
		HidePanel(mMapPanel);
		Destroy(mTaskPanel);//销毁任务界面
		mStoreBtn.SetActive (true);
	}
	
	public void ShowStorePanel()
	{
		AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, audioSourceCommon);
		// The open dialog is recorded and closed first. Without that, ShowPanel's guard would
		// refuse to open the store.
		mLastDlgType = mCurDlgType;
		HideCurPanel();
		ShowPanel(mStorePanel, GAME_DIALOG_TYPE.DLG_STORE);
		mStoreBtn.SetActive (false);
	}

	public void HideStorePanelAndBack()
	{
		mStoreBtn.SetActive (true);
		HidePanel(mStorePanel);
		// Reopens only the role, map and setting dialogs. Every other type simply returns to the
		// main UI, which HidePanel has already restored.
		switch(mLastDlgType)
		{
		case GAME_DIALOG_TYPE.DLG_ROLE_UPGRAD:
			ShowRolePanel();
			break;
		case GAME_DIALOG_TYPE.DLG_ACTIVITY:
			break;
		case GAME_DIALOG_TYPE.DLG_TASK:
			break;
		case GAME_DIALOG_TYPE.DLG_MAP:
			ShowMapPanel();
			break;
		case GAME_DIALOG_TYPE.DLG_SETTING:
			ShowSettingPanel();
			break;
		case GAME_DIALOG_TYPE.DLG_FRIENDS:
			break;
		case GAME_DIALOG_TYPE.DLG_STORE:
			break;
		case GAME_DIALOG_TYPE.DLG_NONE:
			break;
		}

		mLastDlgType = GAME_DIALOG_TYPE.DLG_NONE;
	}

	public void HideCurPanel()
	{
		// Hides whichever panel mCurDlgType names and always ends with the type set to DLG_NONE,
		// even for DLG_NONE itself.
		switch(mCurDlgType)
		{
		case GAME_DIALOG_TYPE.DLG_ROLE_UPGRAD:
			HidePanel(mRoleUpgradePanel);
			break;
		case GAME_DIALOG_TYPE.DLG_ACTIVITY:
			HidePanel(activityPanel);
			break;
		case GAME_DIALOG_TYPE.DLG_TASK:
			HidePanel(mTaskPanel);
			break;
		case GAME_DIALOG_TYPE.DLG_MAP:
			HidePanel(mMapPanel);
			break;
		case GAME_DIALOG_TYPE.DLG_SETTING:
			HidePanel(mSystemSettingPanel);
			break;
		case GAME_DIALOG_TYPE.DLG_FRIENDS:
			HidePanel(friendRankingPanel);
			break;
		case GAME_DIALOG_TYPE.DLG_STORE:
			HidePanel(mMapPanel);
			break;
		case GAME_DIALOG_TYPE.DLG_NONE:
			break;
		}
		mCurDlgType = GAME_DIALOG_TYPE.DLG_NONE;
	}
	
	public void ShowPanel(GameObject panelObj, GAME_DIALOG_TYPE dlgType)
	{
		// Refuses silently while another dialog is open: the panel stays hidden and mCurDlgType
		// keeps its old value.
		if(mCurDlgType != GAME_DIALOG_TYPE.DLG_NONE)
		{
			return;
		}

		mCurDlgType = dlgType;
		panelObj.SetActive(true);
		if(panelObj.GetComponent<UIPanel>() != null)
		{
			panelObj.GetComponent<UIPanel>().enabled = true;
		}
		
		for(int i = 0; i < mMainUIObj.Length; i++)
		{
			mMainUIObj[i].SetActive(false);
		}
	}
	
	public void HidePanel(GameObject panelObj)
	{
		// Clears the dialog type whichever panel is passed in. The UIPanel component is disabled
		// before the object is deactivated.
		mCurDlgType = GAME_DIALOG_TYPE.DLG_NONE;
		if(panelObj.GetComponent<UIPanel>() != null)
		{
			panelObj.GetComponent<UIPanel>().enabled = false;
		}
		panelObj.SetActive(false);

		for(int i = 0; i < mMainUIObj.Length; i++)
		{
			mMainUIObj[i].SetActive(true);
		}
	}

	public void UpdateMusicVolum()
	{
		DataReadWrite.GetSingleton().SaveMusicVolum(mMusicSlider.GetComponent<UISlider>().value);
		// Music plays on the AudioSource of the DataReadWrite object. UpdateSoundVolum only saves
		// its value.
		audioSource.volume = mMusicSlider.GetComponent<UISlider>().value;
	}
	
	public void UpdateSoundVolum()
	{
		DataReadWrite.GetSingleton().SaveSoundVolum(mSoundSlider.GetComponent<UISlider>().value);
	}
	
	public void Logoff()
	{
		AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, audioSourceCommon);
		PlatformSupport.QuitGame();
	}

	public void UpdateMusicSoundEnable()
	{
		// A checked toggle means off: checked stores 0 and mutes the source, unchecked stores 1.
		int iMusicEnable = mMusicCheck.GetComponent<UIToggle>().value? 0: 1;
		int iSoundEnable = mSoundCheck.GetComponent<UIToggle>().value? 0: 1;
		DataReadWrite.GetSingleton().SaveMusicEnable(iMusicEnable);
		DataReadWrite.GetSingleton().SaveSoundEnable(iSoundEnable);
		//music
		if(iMusicEnable == 0)
		{
			audioSource.mute = true;
		}
		else 
		{
			audioSource.mute = false;
		}
		audioSource.enabled = !audioSource.mute;
		
		//sound
		if(iSoundEnable == 0)
		{
			audioSourceCommon.mute = true;
		}
		else 
		{
			audioSourceCommon.mute = false;
		}
		audioSourceCommon.enabled = !audioSourceCommon.mute;
		
		// A checked toggle greys its slider to half-transparent black and disables its collider,
		// so the volume cannot be dragged while muted.
		mMusicSlider.GetComponent<UISprite>().color = mMusicCheck.GetComponent<UIToggle>().value ? new Color (0, 0, 0, 0.5f) : new Color (1, 1, 1, 1);
		mSoundSlider.GetComponent<UISprite>().color = mSoundCheck.GetComponent<UIToggle>().value ? new Color (0, 0, 0, 0.5f) : new Color (1, 1, 1, 1);

		mMusicSlider.GetComponent<BoxCollider>().enabled = !mMusicCheck.GetComponent<UIToggle>().value;
		mSoundSlider.GetComponent<BoxCollider>().enabled = !mSoundCheck.GetComponent<UIToggle>().value;
	}

	public void OnMouseClick (GameObject btn)
	{
		AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, audioSourceCommon);
		// The start button only saves the chosen role here. GameStart and NextStage load the
		// scene.
		switch (btn.name) {
		case "GameStart_Btn":
			DataReadWrite.GetSingleton().SaveCurBattleRole ((Common.ROLE_TYPE)mCurRoleIndex);
			//防止快速双击,在开始游戏按钮的脚本NextStage()中加载游戏场景
			break;
		case "Task_Btn":
			ShowTaskPanel ();
			break;
		}
	}
	
	//商店充值button click应用
	public void RechargeButtonClick(GameObject go)
	{
		AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, audioSourceCommon);
		// Because the current panel is hidden first, ShowStorePanel records DLG_NONE, so closing
		// the store returns to the main UI. ChooseTap then selects the tab matching the clicked
		// button.
		HideCurPanel();
		GetSingleton().ShowStorePanel();
		mStorePanel.GetComponent<StroePanelCtrl>().ChooseTap(go);
	}

	//防止快速双击闪退
	public void GameStart()
	{
		// NextStage runs 0.5 seconds later through Unity's Invoke.
		Invoke ("NextStage", 0.5f);
	}

	public void NextStage()
	{
		Application.LoadLevel("Stage_1");
	}

	//下一关
	public void PlayNextStage()
	{
		AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, audioSourceCommon);
		NextStage ();
	}
}
