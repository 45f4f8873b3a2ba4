// Stands in for the unwritten Unity scenes ("Loading", "GameUI", "Stage_1") and Resources prefabs: which of the game's scripts sit on which named objects, as the code implies.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene table. Each scene is a list of entries in WAKE order (Awake/OnEnable in that order); objects are made in the
/// order their paths first appear, which is also the order their Starts run in. Objects the code only reaches through
/// GameObject.Find / Transform.Find and never asks a game script of are left out unless their being there matters
/// (active state, a child count, a receiver of a message, an inspector field); the engine makes those blank on demand.
/// Why each placement: see the comment at each entry (the code that implies it).
/// </summary>
static class SceneTable
{
	public static void Fill()
	{
		Host.Scenes["Loading"] = Loading().ToArray();
		Host.Scenes["GameUI"] = GameUI().ToArray();
		Host.Scenes["Stage_1"] = Stage1().ToArray();
		Prefabs();
		// Objects the code makes and names itself, then looks for by name (the hero's shield, worn props, cards).
		Host.MadeByCode.Add("shield");
		for (int i = 0; i < 10; i++) Host.MadeByCode.Add(RunnerBehaviour.propPrefix + i);
		foreach (string card in Enum.GetNames(typeof(Common.CARD_TYPE))) Host.MadeByCode.Add(card);
	}

	// ---- helpers ----
	static SceneEntry E(string path, params Type[] scripts) { return new SceneEntry(path, scripts); }
	static SceneEntry Off(string path, params Type[] scripts) { return new SceneEntry(path, scripts) { Active = false }; }
	static SceneEntry With(this SceneEntry e, Action<GameObject> setup) { e.Setup = setup; return e; }

	static T Script<T>(string path) where T : Component { return Host.FindAny(path).GetComponent<T>(); }

	/// <summary>An NGUI button's inspector-wired onClick: calls method on the script of type T at targetPath.</summary>
	static Action<GameObject> ClickCalls<T>(string targetPath, string method) where T : MonoBehaviour
	{
		return go => go.GetComponent<UIButton>().onClick.Add(new EventDelegate(Script<T>(targetPath), method));
	}

	/// <summary>A tab button's inspector-wired onClick: hides one tab, then shows the other (so the shown tab's OnEnable runs).</summary>
	static Action<GameObject> ShowsTab(string shown, string hidden)
	{
		return go => go.GetComponent<UIButton>().onClick.Add(new EventDelegate(() =>
		{
			Host.FindAny(hidden).SetActive(false);
			Host.FindAny(shown).SetActive(true);
		}));
	}

	static Action<GameObject> Text(string text) { return go => go.GetComponent<UILabel>().text = text; }

	// The singletons every scene reads from its first Awake/Start on: DataReadWrite (RunnerBehaviour.Awake,
	// ArenaUIController.Awake, every panel's Start), HttpService (Loading.Start; it keeps itself with DontDestroyOnLoad
	// and a later copy destroys its own object (HttpService.Awake), so it can sit in every scene and a scene started
	// directly still has one), AudioManager (its duplicate check in Awake has no DontDestroyOnLoad, so each scene brings
	// its own; GameTipMngr.OnBtnClick tests it against null). The object name "DataReadWrite" is from GameUIMngr.Start
	// (its AudioSource is the menu music).
	static IEnumerable<SceneEntry> Singletons()
	{
		yield return E("DataReadWrite", typeof(DataReadWrite));
		yield return E("HttpService", typeof(HttpService));
		yield return E("AudioManager", typeof(AudioManager));
	}

	// ==================================================================================== Loading
	static List<SceneEntry> Loading()
	{
		List<SceneEntry> s = new List<SceneEntry>(Singletons());
		// Loading.Start finds "LoadingBar" (UISlider); LoadingScene later hides "LogoBg".
		s.Add(E("LoadUI", typeof(Loading)));
		s.Add(E("LoadUI/LoadingBar"));
		s.Add(E("LoadUI/LogoBg"));
		// HttpService.ReceivePostResponse (VERSION_CHECK): on a new version it activates LoadUI/GameTipPanel and at once
		// calls GameTipMngr.GetSingleton().ShowTip: the panel is hidden in the scene and carries GameTipMngr, whose Awake
		// (run by that activation) finds the now active "TipBg" and sets the singleton.
		s.Add(Off("LoadUI/GameTipPanel", typeof(GameTipMngr)));
		s.AddRange(TipBg("LoadUI/GameTipPanel/TipBg"));
		return s;
	}

	/// <summary>The shared notice panel: GameTipMngr finds "TipBg" and its children YesBtn, CancelBtn, Words (Awake, ShowTip).</summary>
	static IEnumerable<SceneEntry> TipBg(string path)
	{
		yield return E(path);
		yield return E(path + "/YesBtn");
		yield return E(path + "/CancelBtn");
		yield return E(path + "/Words");
	}

	// ===================================================================================== GameUI
	const string Root = "UI Root";
	const string RolePanel = Root + "/RoleUpgradePanel";
	const string RoleTab = RolePanel + "/Role/LevelDiscription/";
	const string PetTab = RolePanel + "/Pet/LevelDiscription/";

	static List<SceneEntry> GameUI()
	{
		List<SceneEntry> s = new List<SceneEntry>(Singletons());

		// GameUIMngr on "UI Root": its Awake takes UI Root's own children Ui_Rank_Interface / Ui_Mail_Interface through
		// this.transform and finds "UI Root" as its UIRoot. Its Start (SetLanguage in Init) must run before the panels'
		// Starts read the localization, so UI Root is made first.
		// The GameView* helpers live beside it: GameViewMail/Rank/Message host the coroutines of the mail, rank and
		// message tips (MailUIController, RankUIController, DataLogic.Display*TaskTip); GameViewGuess and GameViewProp
		// load their UIs under "UI Root/Anchor" in their Start.
		s.Add(E(Root, typeof(GameUIMngr), typeof(GameViewMessage), typeof(GameViewMail), typeof(GameViewRank),
			typeof(GameViewGuess), typeof(GameViewProp)));
		s.Add(E(Root + "/Anchor"));

		// The notice panel of the menu (ShowTip from the store, role panel, prop items): active, its Awake hides TipBg.
		s.Add(E(Root + "/GameTipPanel", typeof(GameTipMngr)));
		s.AddRange(TipBg(Root + "/GameTipPanel/TipBg"));

		// RoleChange on "RoleList" (GameUIMngr.Init/ChangeRoleIndex: mRoleList.GetComponent<RoleChange>()); its children
		// are the four menu models RoleChange.Awake finds by name, each with a "Role" child; their count bounds
		// GameUIMngr.ChangeRoleDown.
		s.Add(E("RoleList", typeof(RoleChange)));
		foreach (string model in new[] { "Monkey", "baigujing", "longnv", "change" })
			s.Add(E("RoleList/" + model + "/Role"));

		// The main menu. Store_Btn and the money tips stay out of the MainUI_* groups that ShowPanel hides, since the
		// code shows/hides Store_Btn on its own (ShowStorePanel, ShowFriendPanelCallBack, ...).
		// The money tips are buttons wired to GameUIMngr.RechargeButtonClick with themselves: StroePanelCtrl.ChooseTap
		// opens the store's tab by their names.
		foreach (string tip in new[] { "MoneyTipL", "MoneyTipR" })
		{
			s.Add(E(Root + "/" + tip).With(go => go.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => Script<GameUIMngr>(Root).RechargeButtonClick(go)))));
			s.Add(E(Root + "/" + tip + "/Score"));
		}
		// Inspector-wired buttons whose target the code names: Store_Btn opens the store; GameStart_Btn runs
		// GameUIMngr.GameStart ("防止快速双击闪退", and OnMouseClick's note that the start button's NextStage loads the
		// run), besides the listener GameUIMngr.Awake adds.
		s.Add(E(Root + "/Store_Btn").With(ClickCalls<GameUIMngr>(Root, "ShowStorePanel")));
		s.Add(E(Root + "/MainUI_Left/Best/Number"));
		s.Add(E(Root + "/MainUI_Left/Rank/Number"));
		s.Add(E(Root + "/MainUI_Down/GameStart_Btn").With(ClickCalls<GameUIMngr>(Root, "GameStart")));
		s.Add(E(Root + "/MainUI_Down/TipText"));
		// RoleListCtrl on "RoleListRollView" (its Awake reads transform.FindChild("Grid") and
		// GameObject.Find("RoleListRollView").FindChild("Grid")). Grid items are named Item0..Item3 (one per menu role);
		// GameUIMngr.ChangeRoleIndex sends them "OnClick", received by NGUI's UICenterOnClick; each item's first child
		// holds a "Role" model (RoleListCtrl.ChangeRole).
		s.Add(E(Root + "/MainUI_Down/RoleListRollView", typeof(RoleListCtrl)));
		for (int i = 0; i < 4; i++)
		{
			s.Add(E(Root + "/MainUI_Down/RoleListRollView/Grid/Item" + i, typeof(UICenterOnClick)));
			s.Add(E(Root + "/MainUI_Down/RoleListRollView/Grid/Item" + i + "/Model/Role"));
		}
		s.Add(E(Root + "/MainUI_Right/Task_Btn"));
		s.Add(E(Root + "/UI_BackgroundScene"));
		s.Add(E(Root + "/StaticPanel"));

		// Role and pet panels: the two scripts find their parts under "RoleUpgradePanel/Role/..." and
		// "RoleUpgradePanel/Pet/..." (mFileName in their Awake), so they sit on those two tabs. All of it must be active at
		// Awake (GameObject.Find); GameUIMngr.Init hides the panel a frame later. Both bind the shared
		// RoleUpgradePanel/BattleBtn in OnEnable with "=", so only one tab is shown at a time: the shown tab holds the
		// button. The Role tab is shown first; the Pet tab is hidden and wakes when first shown. The tab buttons
		// TapRoleBtn / TapPetBtn (inspector wiring, as NGUI's toggled objects) hide one tab and show the other.
		s.Add(Off(RolePanel + "/Pet", typeof(PetUpgradePanelCtrl)));
		s.Add(E(RolePanel + "/Role", typeof(RoleUpgradePanelCtrl)));
		s.Add(E(RolePanel + "/TapRoleBtn").With(ShowsTab(RolePanel + "/Role", RolePanel + "/Pet")));
		s.Add(E(RolePanel + "/TapPetBtn").With(ShowsTab(RolePanel + "/Pet", RolePanel + "/Role")));
		s.Add(E(RolePanel + "/BattleBtn"));
		s.AddRange(UpgradeTab(RoleTab, new[] { "InnerHouzi", "InnerBaigujing", "InnerLongnv", "InnerChange" },
			ClickCalls<RoleUpgradePanelCtrl>(RolePanel + "/Role", "ShowRoleLeft"), ClickCalls<RoleUpgradePanelCtrl>(RolePanel + "/Role", "ShowRoleRight")));
		s.AddRange(UpgradeTab(PetTab, new[] { "InnerPet1", "InnerPet2" },
			ClickCalls<PetUpgradePanelCtrl>(RolePanel + "/Pet", "ShowRoleLeft"), ClickCalls<PetUpgradePanelCtrl>(RolePanel + "/Pet", "ShowRoleRight")));

		// MapPanelCtrl on "UI Root/MapPanel" (GameUIMngr.Awake's mMapPanel); its Start finds TaskLevel1..6 and TaskStart_Btn.
		s.Add(E(Root + "/MapPanel", typeof(MapPanelCtrl)));
		for (int i = 1; i <= 6; i++) s.Add(E(Root + "/MapPanel/TaskLevel" + i));
		// TaskStart_Btn also starts the run, as GameStart_Btn does (inspector wiring; MapPanelCtrl only saves the stage).
		s.Add(E(Root + "/MapPanel/TaskStart_Btn").With(ClickCalls<GameUIMngr>(Root, "GameStart")));

		// StroePanelCtrl on "UI Root/StorePanel" (GameUIMngr.RechargeButtonClick: mStorePanel.GetComponent<StroePanelCtrl>());
		// its Start finds the tabs and the three lists, so the panel is active until GameUIMngr.Init hides it.
		s.Add(E(Root + "/StorePanel", typeof(StroePanelCtrl)));
		foreach (string part in new[] { "TapDaoJuBtn", "TapPanTaoBtn", "TapCoinBtn", "DaoJuList", "PanTaoList", "StoreCoinList" })
			s.Add(E(Root + "/StorePanel/" + part));

		// Settings: found in GameUIMngr.Awake (active); the sliders' CheckBox children are the mute toggles. Inspector
		// wiring named by the code: UpdateMusicVolum / UpdateSoundVolum on the sliders, UpdateMusicSoundEnable on the
		// toggles (GameUIMngr).
		s.Add(E(Root + "/SystemSettingPanel"));
		s.Add(E(Root + "/SystemSettingPanel/MusicSlider").With(go =>
			go.GetComponent<UISlider>().onChange.Add(new EventDelegate(Script<GameUIMngr>(Root), "UpdateMusicVolum"))));
		s.Add(E(Root + "/SystemSettingPanel/SoundSlider").With(go =>
			go.GetComponent<UISlider>().onChange.Add(new EventDelegate(Script<GameUIMngr>(Root), "UpdateSoundVolum"))));
		foreach (string slider in new[] { "MusicSlider", "SoundSlider" })
			s.Add(E(Root + "/SystemSettingPanel/" + slider + "/CheckBox").With(go =>
				go.GetComponent<UIToggle>().onChange.Add(new EventDelegate(Script<GameUIMngr>(Root), "UpdateMusicSoundEnable"))));

		// LoginBonusCtrl on "LoginBonusPanel": it uses its own children BlackBg, LoginBonus, LoginBonusGet (SetPanelShow)
		// and finds "LoginBonusPanel/..." in Awake (active). GridPrize holds 11 columns of EverydayBonus1..3
		// (ShowLoginPanel indexes column 10).
		s.Add(E(Root + "/LoginBonusPanel", typeof(LoginBonusCtrl)));
		s.Add(E(Root + "/LoginBonusPanel/BlackBg"));
		for (int i = 0; i < 11; i++)
			for (int j = 1; j <= 3; j++)
				s.Add(E(Root + "/LoginBonusPanel/LoginBonus/GridPrize/Prize" + i + "/EverydayBonus" + j));
		s.Add(E(Root + "/LoginBonusPanel/LoginBonus/Title"));
		s.Add(E(Root + "/LoginBonusPanel/LoginBonus/GetLoginBonusBtn"));
		s.Add(E(Root + "/LoginBonusPanel/LoginBonusGet/KnowBtn"));

		// Friend ranking and mail panels: UI Root's children, hidden until the server answers (GameUIMngr.Awake takes
		// them with FindChild; Show*CallBack shows them).
		s.Add(Off(Root + "/Ui_Rank_Interface"));
		s.Add(E(Root + "/Ui_Rank_Interface/scrollview/uigrid"));
		s.Add(E(Root + "/Ui_Rank_Interface/ui_score/txt_score"));
		s.Add(E(Root + "/Ui_Rank_Interface/ui_icon"));
		s.Add(Off(Root + "/Ui_Mail_Interface"));
		s.AddRange(MailPanel(Root + "/Ui_Mail_Interface/"));
		return s;
	}

	/// <summary>One tab of the role panel: the parts RoleUpgradePanelCtrl.Init finds, its inner models (each with a "Role"
	/// child), the page dots Dot0.. it toggles by child count, and the page buttons ButtonL/ButtonR whose inspector calls
	/// are ShowRoleLeft/ShowRoleRight (ShowRole enables them at the ends of the list).</summary>
	static IEnumerable<SceneEntry> UpgradeTab(string tab, string[] inner, Action<GameObject> left, Action<GameObject> right)
	{
		foreach (string name in inner) yield return E(tab + "RoleBoarder/RoleBg/InnerRoleList/" + name + "/Role");
		for (int i = 0; i < inner.Length; i++) yield return E(tab + "RoleBoarder/DotIndex/Grid/Dot" + i);
		yield return E(tab + "RoleBoarder/ButtonL").With(left);
		yield return E(tab + "RoleBoarder/ButtonR").With(right);
		yield return E(tab + "RoleBoarder/RoleLevelBg");
		yield return E(tab + "RoleBoarder/Introduction");
		yield return E(tab + "LevelBoarder/InnerTopBoarder");
		for (int i = 0; i < 3; i++) yield return E(tab + "LevelBoarder/InnerCenterBoarder/Disp" + i);
		yield return E(tab + "LevelBoarder/InnerBottomBoarder/NextLevel");
		yield return E(tab + "LevelBoarder/InnerBottomBoarder/NeedPanTaoNumber");
		yield return E(tab + "LevelBoarder/InnerBottomBoarder/PanTao");
		yield return E(tab + "LevelBoarder/InnnerDispBoarder/Name");
		yield return E(tab + "RoleActive");
		yield return E(tab + "RoleBattle");
		yield return E(tab + "UpgradeRoleBtn");
		yield return E(tab + "ActiveRoleBtn");
	}

	/// <summary>The mail panel (scene copy under UI Root and the "Prefab/Ui_Mail_Interface" prefab): MailUIController on the
	/// objects its OnClick switches on — the two tab buttons and "claim all" (shown with the system-mail content).</summary>
	static IEnumerable<SceneEntry> MailPanel(string p)
	{
		yield return E(p + "ui_title_bak/title");
		yield return E(p + "btn_mail_xitong", typeof(MailUIController));
		yield return E(p + "btn_mail_xitong/Background");
		yield return E(p + "btn_mail_xitong/content/scrollview");
		yield return E(p + "btn_mail_xitong/content/btn_mail_xitong_lingqu", typeof(MailUIController));
		yield return E(p + "btn_mail_xitong/tishi/txt_tishi");
		yield return E(p + "btn_mail_huodong", typeof(MailUIController));
		yield return E(p + "btn_mail_huodong/Background");
		yield return E(p + "btn_mail_huodong/content/scrollview");
		yield return E(p + "btn_mail_huodong/tishi/txt_tishi");
	}

	// ==================================================================================== Stage_1
	static readonly string[] Heroes = { "Houzi", "Baigujing", "LongNv", "ChangE" };

	static List<SceneEntry> Stage1()
	{
		List<SceneEntry> s = new List<SceneEntry>(Singletons());

		// "GameStart": GameView (ArenaUIController's billing answers go to "GameStart"; GameView has OnBillingResult and
		// OnBillingResultJindouyun), RoadObjectManger (RunnerBehaviour.addRoad: gameStart.GetComponent<RoadObjectManger>()),
		// and the scene's other helpers: GameViewCard/GameViewMessage (coroutine hosts and statics, reset in Awake),
		// SceneStart (picks the hero and pet in its Start, before the heroes wake).
		s.Add(E("GameStart", typeof(GameView), typeof(GameViewCard), typeof(GameViewMessage), typeof(RoadObjectManger), typeof(SceneStart)));
		// Its children (RunnerBehaviour.Start, SceneStart.MonitorStatus): the main camera is off until the start camera's
		// trail ends (RunnerBehaviour.CameraTrail); the UI camera carries the two music sources picked by index
		// (RunnerBehaviour.SwitchMusic, AudioManager.SwitchMusic, SceneStart.ConfigSound — GetComponents, so they must be
		// there).
		s.Add(Off("GameStart/Main Camera", typeof(Camera)).With(go => go.tag = "MainCamera"));
		s.Add(E("GameStart/UI Camera", typeof(Camera), typeof(AudioSource), typeof(AudioSource)));
		s.Add(E("GameStart/Start_Camera", typeof(Camera)));
		s.Add(E("GameStart/PlayerProp"));

		// The four heroes under "Roles", named as SceneStart.Start activates them. Hidden in the scene: SceneStart.Start
		// shows the chosen one, whose Awake/Start then run (only one RunnerBehaviour may start: each Start rebinds the
		// run's static delegates and takes the cameras). Tagged "Player" (Langren's attacks:
		// FindWithTag("Player").FindChild(bip01Str)); each has its model child (tinted in Start) and its Bip01/Bip001.
		s.Add(Off("Roles/Houzi", typeof(HouziBehaviour)).With(go =>
		{
			go.tag = "Player";
			go.GetComponent<HouziBehaviour>().gunziEffect = go.transform.Find("GunziEffect").gameObject; // inspector field
		}));
		s.Add(E("Roles/Houzi/Houzi_01"));
		s.Add(E("Roles/Houzi/Bip01"));
		s.Add(Off("Roles/Houzi/GunziEffect"));
		s.Add(Off("Roles/Baigujing", typeof(BaigujingBehaviour)).With(go => go.tag = "Player"));
		s.Add(E("Roles/Baigujing/Baigujing_01"));
		s.Add(E("Roles/Baigujing/Bip01"));
		s.Add(Off("Roles/LongNv", typeof(LongnvBehaviour)).With(go => go.tag = "Player"));
		s.Add(E("Roles/LongNv/LongNv_01"));
		s.Add(E("Roles/LongNv/Bip001"));
		s.Add(Off("Roles/ChangE", typeof(ChangeBehaviour)).With(go => go.tag = "Player"));
		s.Add(E("Roles/ChangE/ChangE_01"));
		s.Add(E("Roles/ChangE/Bip01"));

		// The pets (RunnerBehaviour.AddPet, SceneStart.Start): both carry Tuzi, whose model child name is an inspector
		// field ("tuzi_01" by default). Left as the scene has them when no pet is chosen.
		s.Add(E("Pets/Zihuli", typeof(Tuzi)).With(go => go.GetComponent<Tuzi>().roleChildName = "zihuli_01"));
		s.Add(E("Pets/Zihuli/zihuli_01"));
		s.Add(E("Pets/Tuzi", typeof(Tuzi)));
		s.Add(E("Pets/Tuzi/tuzi_01"));

		// The walker the hero is parented to (RunnerBehaviour.Update: transform.parent.GetComponent<SWS.splineMove>()).
		s.Add(E("PathRunner", typeof(SWS.splineMove)));
		// Sound sources (RunnerBehaviour.Start); SceneStart.ConfigSound goes over Sounds' children.
		s.Add(E("Sounds/RoleSound", typeof(AudioSource)));
		s.Add(E("Sounds/ObstacleSound", typeof(AudioSource)));
		s.Add(E("Sounds/AssistSound", typeof(AudioSource)));
		// The run's UI root, NGUI's UIRoot scale for the 1136-pixel-high screen (DataReadWrite.SetViewport): the code
		// moves cards and the floating coin/peach counts in world units (CardUIController), which the scale turns to pixels.
		s.Add(E("Runner_UI").With(go => go.transform.localScale = Vector3.one * (2f / 1136)));
		s.Add(E("Runner_UI/Anchor"));

		// Effect templates, cloned and then activated by the heroes' Attack (animation event):
		// the projectiles carry their hit scripts, which spawn the bomb effects on an "Enemy" (HouziFarAttack,
		// BaigujingFarAttack). The rest are found (and made blank) on demand.
		s.Add(E("Effect"));
		s.Add(Off("Effect/Effect_Prop_HouZi_01", typeof(HouziFarAttack)));
		s.Add(Off("Effect/Effect_Prop_BaiGuJing_01", typeof(BaigujingFarAttack)));
		s.Add(Off("Effect/Effect_Prop_LongNv_01"));
		s.Add(Off("Effect/Effect_Prop_ChangE_01"));

		// The first-play dialog (SceneStart.showDialog, MoveCamera): Anchor is found active in SceneStart.Start, then
		// hidden; the dialog camera is switched on after the camera move.
		s.Add(E("Dialog_Scene1/Anchor"));
		s.Add(Off("Dialog_Scene1/Dialog_Camera", typeof(Camera)));

		// Award groups cloned onto the road (RoadObjectManger.GenerateObstacleSet: GameObject.Find("Awards/"+name), so
		// active); Peach pulls their visible children to the runner (Peach.Update goes over the children). The children are
		// the peaches, 5 and 10 as named, and 15 jump rings around the centre one, child 7 (GenerateObstacleSet).
		foreach (string award in new[] { "Award_5", "Award_10", "Award_Jump" })
		{
			s.Add(E("Awards/" + award, typeof(Peach)));
			for (int i = 0; i < (award == "Award_5" ? 5 : award == "Award_10" ? 10 : 15); i++)
				s.Add(E("Awards/" + award + "/Peach" + i));
		}
		// The vine ("Timbo", ArenaConstant.FIXED_OBJECT_NAMES): MoveFun swings what enters it tagged "Player" around its
		// height above it (MoveFun.Start), here MoveFun's default radius 5; the runner enters it tagged "Vine".
		s.Add(E("Timbo", typeof(MoveFun)).With(go => go.transform.localPosition = new Vector3(0, 5, 0)));

		s.Add(E("RoadFactory"));
		s.Add(E("LangrenTarget"));
		// Makes the scene's shadow light (ShadowController.Awake); shadowType is an inspector field, left at its default.
		s.Add(E("ShadowController", typeof(ShadowController)));
		return s;
	}

	// ==================================================================================== prefabs
	static void Prefabs()
	{
		// ---- menu (GameUI) ----
		// The task panel: GameUIMngr.ShowTaskPanel instantiates it and shows it with ShowPanel ("任务面板初始隐藏"), so its
		// root is hidden and TaskPanelCtrl wakes on showing, when its GameObject.Finds
		// can see the tabs. TaskPanelCtrl uses transform.FindChild("BackBtn") and finds TapChengJiuBtn, TapRenWuBtn,
		// ChengjiuObj (hidden at once), RenWuObj. The achievement list (TaskAchievementCtrl: Title/bgs/Label, List) sits on
		// ChengjiuObj; the task tab holds the stage task card (PassTaskCtrl: IconBg, TitleBg/Label, TitleBg/Grid with one
		// child per target of a G_SetTask row = 3, PrizeBtn) and the daily tasks, named ItemTask1..3 (EveryDayTaskItem
		// parses the name).
		List<SceneEntry> task = new List<SceneEntry>();
		task.Add(Off("", typeof(TaskPanelCtrl)));
		task.Add(E("BackBtn"));
		task.Add(E("TapChengJiuBtn"));
		task.Add(E("TapRenWuBtn"));
		task.Add(E("ChengjiuObj", typeof(TaskAchievementCtrl)));
		task.Add(E("ChengjiuObj/Title/bgs/Label"));
		task.Add(E("ChengjiuObj/List"));
		task.Add(E("RenWuObj"));
		task.Add(E("RenWuObj/PassTask", typeof(PassTaskCtrl)));
		for (int i = 0; i < 3; i++) task.Add(E("RenWuObj/PassTask/TitleBg/Grid/TaskItem" + i));
		task.Add(E("RenWuObj/PassTask/PrizeBtn"));
		for (int i = 1; i <= 3; i++) task.Add(E("RenWuObj/ItemTask" + i, typeof(EveryDayTaskItem)));
		Host.Prefabs["UIPrefab/TaskPanel"] = task.ToArray();
		// Rows of the lists: the scripts are taken with GetComponent on the instance (StroePanelCtrl.GetDaoJu/GetPanTao/
		// GetCoin, TaskAchievementCtrl.Ini).
		Host.Prefabs["UIPrefab/ItemDaoJu"] = new[] { E("", typeof(DaoJuItem)), E("ActiveBtn"), E("BuyBtn"), E("Disp"), E("Icon"), E("Name") };
		Host.Prefabs["UIPrefab/ItemPanTao"] = new[] { E("", typeof(StorePanTaoItem)), E("BuyBtn"), E("Disp"), E("Icon"), E("Name") };
		Host.Prefabs["UIPrefab/ItemCoin"] = new[] { E("", typeof(StoreCoinItem)), E("BuyBtn"), E("Disp"), E("Icon"), E("Name") };
		Host.Prefabs["UIPrefab/ItemAchievement"] = new[] { E("", typeof(AchievementItem)), E("PrizeBtn"), E("Disp"), E("Icon"), E("Name"), E("Mark") };

		// Mail and rank: the items' OnClick switch on the names the code gives them ("Ui_Mail_XiTong_Item",
		// "Ui_RankItem"); "btn_icon" of the activity notice keeps the shown index in its child's name
		// (MailUIController.ShowJingCaiHuoDong / ClickHuoDongPic).
		Host.Prefabs["Prefab/Ui_Mail_XiTong_Item"] = new[] { E("", typeof(MailUIController)) };
		Host.Prefabs["Prefab/Ui_HuoDong_Interface"] = new[] { E("btn_icon", typeof(MailUIController)), E("btn_icon/0") };
		Host.Prefabs["Prefab/Ui_Mail_Interface"] = new List<SceneEntry>(MailPanel("")).ToArray();
		Host.Prefabs["Prefab/Ui_RankItem"] = new[] { E("", typeof(RankUIController)) };
		// The message tip (MessageUIController only has static helpers; this is the UI they load).
		Host.Prefabs["Prefab/Ui_Message_Interface"] = new[] { E("", typeof(MessageUIController)), E("ui_bottom/txt_info") };

		// Guessing UIs: GuessUIController's OnClick switches on its button's name; the question UI ("Ui_Guess_Interface",
		// ui_main/btn_A..C, GuessUIController.ShowGuessQuestion) is not loaded by present code.
		Host.Prefabs["Prefab/Ui_FingerGuess_Interface"] = new[]
		{
			E("ui_main/btn_JianDao", typeof(GuessUIController)), E("ui_main/btn_ShiTou", typeof(GuessUIController)), E("ui_main/btn_Bu", typeof(GuessUIController)),
		};
		Host.Prefabs["Prefab/Ui_Guess_Interface"] = new[]
		{
			E("ui_main/txt"),
			E("ui_main/btn_A", typeof(GuessUIController)), E("ui_main/btn_B", typeof(GuessUIController)), E("ui_main/btn_C", typeof(GuessUIController)),
		};

		// The battle prop bar: PropUIController on the three buttons its OnClick names; their counts are the txt_num
		// labels, parsed as numbers (GetProp/ConsumeProp), so they start at "0".
		List<SceneEntry> prop = new List<SceneEntry>();
		foreach (string btn in new[] { "btn_baohuzhao", "btn_dingshenfu", "btn_jinggangzhuo" })
		{
			prop.Add(E("ui_bottom/" + btn, typeof(PropUIController)));
			prop.Add(E("ui_bottom/" + btn + "/Background"));
			prop.Add(E("ui_bottom/" + btn + "/txt_num").With(Text("0")));
		}
		Host.Prefabs["Prefab/Ui_Prop_Interface"] = prop.ToArray();

		// ---- run (Stage_1) ----
		// The run's interface (RunnerBehaviour.LoadUI). ArenaUIController on each button its OnClick switches on
		// (ArenaUIController.OnClick), placed where each case's parent lookups lead: btn_pause's grandparent has
		// ui_third; the pause panel ui_third holds the sound toggles, btn_continue (its grandparent has ui_time) and
		// btn_back with its ui_tip (btn_tip_comfirm / btn_tip_cancel hide ui_tip); btn_jindouyun's parent is ui_fifth
		// (IsJinDouYun); btn_fuhuo's great-grandparent is the interface (it has ui_time and ui_fourth) and its parent is
		// the revive buttons' bar, which the recharge buttons hide (their grandparent, ui_fourth, has ui_bak/txt_time).
		// Panels the code shows with SetActive(true) start hidden.
		Type auc = typeof(ArenaUIController);
		Host.Prefabs["Prefab/Ui_Main_Interface"] = new[]
		{
			E("ui_first/btn_pause", auc), E("ui_first/ui_bak/txt_peach"), E("ui_first/ui_bak/txt_distance"), E("ui_first/txt_integral"), E("ui_first/hp_pro"),
			Off("ui_second"), E("ui_second/ui_bosshead"), E("ui_second/txt_bossname"),
			E("ui_second/boss_hp_pro_0"), E("ui_second/boss_hp_pro_1"), E("ui_second/boss_hp_pro_2"), E("ui_second/boss_hp_pro_3"), E("ui_second/boss_hp_pro_4"),
			Off("ui_third"), E("ui_third/btn_yinxiao_on", auc), E("ui_third/btn_yinxiao_off", auc), E("ui_third/btn_continue", auc), E("ui_third/btn_back", auc),
			Off("ui_third/ui_tip"), E("ui_third/ui_tip/btn_tip_comfirm", auc), E("ui_third/ui_tip/btn_tip_cancel", auc),
			Off("ui_fourth"), E("ui_fourth/ui_bak/txt_info"), E("ui_fourth/ui_bak/txt_time"),
			E("ui_fourth/ui_player/txt_dialog"), E("ui_fourth/ui_player/ui_icon"), E("ui_fourth/ui_guanyin/txt_dialog"), E("ui_fourth/ui_guanyin/ui_icon"),
			E("ui_fourth/ui_btn/btn_fuhuo", auc), E("ui_fourth/ui_btn/btn_chongzhi_cancel", auc), E("ui_fourth/ui_btn/btn_chongzhi_comfirm", auc),
			Off("ui_fifth"), E("ui_fifth/btn_jindouyun", auc), E("ui_fifth/btn_jindouyun/txt_num"),
			Off("ui_time"), E("ui_time/txt_time"),
			E("ui_buff"),
		};
		// The results screen (ArenaUIController.GameAccount): its three buttons are its direct children (btn_account_back
		// destroys its parent, the screen; GameAccount moves "btn_account_again"); the rows and the record marks start hidden.
		Host.Prefabs["Prefab/Ui_Account_Interface"] = new[]
		{
			E("ui_icon"), E("txt_score"),
			Off("uigrid/ui_1distance"), Off("uigrid/ui_2boss"), Off("uigrid/ui_3xiaoguai"), Off("uigrid/ui_4peach"),
			Off("ui_pojilu"), Off("ui_jiayou"),
			E("btn_account_back", auc), E("btn_account_again", auc), E("btn_account_fenxiang", auc),
		};
		// A buff icon: RefreshBuffTime on its txt_num label (ArenaUIController.AddBuff: txt.GetComponent<RefreshBuffTime>()).
		Host.Prefabs["Prefab/Ui_buff_item"] = new[] { E("txt_num", typeof(RefreshBuffTime)) };
		// The cards. CardUIController's Awake reads GameViewCard.gobjCard, which is set only
		// after Ui_Card_Interface is made, so it sits on the card items CreateCard makes into that interface (the grid card,
		// made before any card can be used, and the flying card, whose move reads targetCard set in that Awake);
		// "txt" is a grid card's count, parsed as a number.
		Host.Prefabs["Prefab/Ui_item_gridcard"] = new[] { E("", typeof(CardUIController)), E("txt").With(Text("0")) };
		Host.Prefabs["Prefab/Ui_item_card"] = new[] { E("", typeof(CardUIController)) };

		// The first-play dialog (Dialog.DialogGuide loads it under Dialog_Scene1/Anchor): Dialog's Awake resets the line
		// index for each new dialog; RoleDialogListen's OnClick (a tap on the dialog) shows the next line. The two
		// speakers' boxes are shown by the code.
		Host.Prefabs["Prefab/Dialog_Common"] = new[]
		{
			E("", typeof(Dialog), typeof(RoleDialogListen)),
			Off("dialog_first"), E("dialog_first/icon_head"), E("dialog_first/txt_dialog"), E("dialog_first/icon_arrow"),
			Off("dialog_second"), E("dialog_second/icon_head"), E("dialog_second/txt_dialog"), E("dialog_second/icon_arrow"),
		};

		// Bosses (RunnerBehaviour.addRoad: GetComponent<Langren>(), Xiabing being a Langren): tagged "Enemy"
		// (FindWithTag("Enemy") in RunnerBehaviour/Tuzi); deadObject is an inspector field instantiated on death
		// (Langren.OnTriggerEnter), here a hidden child of the prefab.
		Host.Prefabs["Prefab/Langren"] = Boss(typeof(Langren));
		Host.Prefabs["Prefab/Xiabing"] = Boss(typeof(Xiabing));
		Host.Prefabs["Prefab/Fushen"] = new[] { E("", typeof(Fushen)) };
		Host.Prefabs["Prefab/Tudi"] = new[] { E("", typeof(Tudi)) };
		// The peach line laid on the road during the cloud (RunnerBehaviour.Start/addRoad): a group of peaches, like the
		// award groups.
		Host.Prefabs["Prefab/PeachLine"] = new[] { E("", typeof(Peach)) };
		// The pick-up templates (RunnerBehaviour.Start; children cloned by GenerateProp/Load*): the furnace (zidanlu) and
		// the gourd (hulu) spin (Zidanlu, Hulu); the shield is activated when cloned (LoadShield); the bracelet (huan) spins
		// its first child as it flies (RunnerBehaviour.MagicAttack).
		Host.Prefabs["Prop/Prefab/PropObject"] = new[]
		{
			E("zidanlu", typeof(Zidanlu)), E("hulu", typeof(Hulu)), E("Effect_Prop_GoldShield_01"), E("Effect_Prop_FoXiang_01"), E("jian"),
			E("Effect_Prop_Flip_Cloud"), Off("ForceShieldMobile"), E("huan"), E("huan/Ring"), E("fu"), E("fantuan"), E("mifan"),
		};
		// Road obstacles (RoadObjectManger.GenerateObstacleSet: "Obstacle/Prefab/<name>_Mix"): the rolling rocks and the
		// thunder, whose emitter child Thunder switches on.
		Host.Prefabs["Obstacle/Prefab/RollRock_Mix"] = new[] { E("", typeof(RollRock)) };
		Host.Prefabs["Obstacle/Prefab/FireRollRock_Mix"] = new[] { E("", typeof(RollRock)) };
		Host.Prefabs["Obstacle/Prefab/Effect_Prop_Thunder_01_Mix"] = new[] { E("", typeof(Thunder)), Off("Thunder_Emitter_01") };

		// Road pieces (no scripts): each is placed at the previous one's "endPoint" (RunnerBehaviour.addRoad,
		// RoadObjectManger.InitFirstRoad) while the runner follows the SWS path of the same name, placed at the previous
		// path's end (addPath). The pieces' endPoints are put where the engine's placeholder paths end (straight, one unit a
		// waypoint), so that roads, the bosses set at their ends and the runner stay together. RoadObjectManger.Start
		// reshapes some paths and moves only map1_8's last waypoint, to (45.75 + 1.5, 0, 6): that piece ends there.
		float length = SWS.splinePath.PlaceholderWaypointCount - 1;
		List<string> roads = new List<string>(RoadObjectManger.roadPrefab) { "map_1_start", "map1_1" };
		foreach (string road in roads)
		{
			Vector3 end = road == "map1_8" ? new Vector3(47.25f, 0, 6) : new Vector3(0, 0, length);
			Host.Prefabs["Prefab/" + road] = new[] { E("endPoint").With(go => go.transform.localPosition = end) };
		}
	}

	static SceneEntry[] Boss(Type script)
	{
		return new[]
		{
			E("", script).With(go =>
			{
				go.tag = "Enemy";
				((Langren)go.GetComponent(script)).deadObject = go.transform.Find("DeadEffect").gameObject;
			}),
			Off("DeadEffect"), E("OppositeTarget"), E("Bip001"),
		};
	}
}
