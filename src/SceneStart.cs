/*
 * Sets up the start scene. Awake caches the UI Camera and Sounds objects in static fields, which
 * the static ConfigSound relies on. Start loads the localization, prepares the guide dialog on
 * first play, and starts a camera fly-in coroutine. It then activates only the chosen role and pet
 * and applies the saved volumes. When the fly-in ends, MonitorStatus runs at once, or on first
 * play only after the dialog raises RoleDialogListen.delegateStatus. MonitorStatus swaps to the
 * start camera, sets show and saves the first-play record.
 */
using UnityEngine;
using System.Collections;

public class SceneStart : MonoBehaviour {

	private static GameObject UICamera;
	private static GameObject sounds;

	public static bool show = false;

	public void Awake () {
		SceneStart.show = false;
		// These lookups must run in Awake, because ConfigSound reads both static fields and may be
		// called before or outside Start.
		SceneStart.UICamera = GameObject.Find("UI Camera");
		SceneStart.sounds = GameObject.Find("Sounds");
	}

	// Use this for initialization
	void Start () {
		//初始化语言
		SetLanguage();
		if(DataReadWrite.GetSingleton().IsFirstTimePlay())
		{
			// showDialog sets Dialog.traParent, which MoveCamera uses when it finishes on first
			// play, so it has to run before that coroutine ends.
			showDialog();
		}
		StartCoroutine(MoveCamera());
		
		//打开英雄 
		GameObject Roles = GameObject.Find("Roles");
		// Every child is hidden first, so only the matched role stays active; a role value with no
		// case leaves none shown.
		for(int i=0; i<Roles.transform.childCount; i++){
			Roles.transform.GetChild(i).gameObject.SetActive(false);
		}
		switch(DataReadWrite.GetSingleton().GetCurBattleRole()){
		case Common.ROLE_TYPE.ROLE_HOUZI:
			Roles.transform.FindChild("Houzi").gameObject.SetActive(true);
			break;
		case Common.ROLE_TYPE.ROLE_BAIGUJING:
			Roles.transform.FindChild("Baigujing").gameObject.SetActive(true);
			break;
		case Common.ROLE_TYPE.ROLE_CHANGE:
			Roles.transform.FindChild("ChangE").gameObject.SetActive(true);
			break;
		case Common.ROLE_TYPE.ROLE_LONGNV:
			Roles.transform.FindChild("LongNv").gameObject.SetActive(true);
			break;
		}

		//打开宠物
		if(DataReadWrite.GetSingleton().HasCurBattlePet())
		{
			GameObject Pets = GameObject.Find("Pets");
			for(int j=0; j<Pets.transform.childCount; j++){
				Pets.transform.GetChild(j).gameObject.SetActive(false);
			}
			switch(DataReadWrite.GetSingleton().GetCurBattlePet()){
			case Common.ROLE_TYPE.PET_HULI:
				Pets.transform.FindChild("Zihuli").gameObject.SetActive(true);
				break;
			case Common.ROLE_TYPE.PET_TUZI:
				Pets.transform.FindChild("Tuzi").gameObject.SetActive(true);
				break;
			}
		}
		ConfigSound();
	}

	/**
	 * 重置音效
	 */ 
	public static void ConfigSound(){
		float musicVol = DataReadWrite.GetSingleton().GetMusicVolum();
		float soundVol = DataReadWrite.GetSingleton().GetSoundVolum();
		bool isMusicMmute = !DataReadWrite.GetSingleton().GetMusicEnable();
		bool isSoundMute = !DataReadWrite.GetSingleton().GetSoundEnable();
		
		AudioSource[] audS = SceneStart.UICamera.GetComponents<AudioSource>();
		foreach(AudioSource aus in audS)
		{
			aus.mute = isMusicMmute;
			aus.volume = musicVol;
		}
		// Outside battle, the first camera AudioSource, which SwitchMusic also uses for music, is
		// switched on again.
		if(!RunnerBehaviour.ifBattling)
		{
			audS[0].enabled = true;
		}
		
		// Each child of Sounds must carry an AudioSource, since GetComponent is used without a
		// null check.
		for(int i=0; i<SceneStart.sounds.transform.childCount; ++i)
		{
			SceneStart.sounds.transform.GetChild (i).GetComponent<AudioSource> ().volume = soundVol;
			SceneStart.sounds.transform.GetChild (i).GetComponent<AudioSource> ().mute = isSoundMute;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void MonitorStatus()
	{
		if(GameObject.Find ("Dialog_Camera") != null){
			GameObject.Find ("Dialog_Camera").SetActive (false);
		}
		// FindChild through GameObject.Find("GameStart") is used because Start_Camera is inactive
		// by now, and GameObject.Find only returns active objects.
		GameObject.Find ("GameStart").transform.FindChild ("Start_Camera").gameObject.SetActive (true);

		SceneStart.show = true;
		DataReadWrite.GetSingleton().SaveFirstTimePlay();
	}
	
	private IEnumerator MoveCamera()
	{
		GameObject camera = GameObject.Find("Start_Camera");
		// The camera moves 13 units per second for about 2 seconds, so about 26 units; at 60
		// frames per second that is about 120 frames.
		float i = 2.0f;
		while(i > 0){
			camera.transform.Translate (0, 0, 13 * Time.deltaTime);
			yield return null;
			i -= Time.deltaTime;
		}
		
		//开始游戏
		GameObject.Find ("Dialog_Scene1").transform.position = GameObject.Find("Start_Camera").transform.position;
		GameObject.Find ("Start_Camera").SetActive (false);
		GameObject.Find ("Dialog_Scene1").transform.FindChild ("Dialog_Camera").gameObject.SetActive (true);
		if(DataReadWrite.GetSingleton().IsFirstTimePlay())
		{
			Dialog.traParent.gameObject.SetActive(true);
		}
		else
		{
			MonitorStatus ();
		}
	}

	public void showDialog()
	{
		Dialog.traParent = GameObject.Find ("Dialog_Scene1/Anchor").transform;
		Dialog.DialogGuide (Dialog.DIALOG_HUAGUOSHAN);
		Dialog.traParent.gameObject.SetActive (false);
		// MonitorStatus is only subscribed here, so on first play it runs only when the dialog
		// raises the event.
		RoleDialogListen.delegateStatus += MonitorStatus;
	}

	public void SetLanguage()
	{
		TextAsset data = Resources.Load("XiYouLocalization", typeof(TextAsset)) as TextAsset;
		Localization.LoadCSV(data);
		Localization.language = "Chinese";
	}
}
