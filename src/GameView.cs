/*
 * Acts as the game scene's callback hub: handlers that only log, a recharge-success path that runs
 * a hide coroutine on a panel under gobjPreset, and two billing-result callbacks. The billing
 * callbacks parse a pipe-separated result, resume play or start a revive, and report the purchase
 * through HttpService. Coroutines are started on the static gameView instance, so Start must have
 * run before any handler fires. It also carries a Resources-based prefab loader that parents,
 * positions and half-scales each clone.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Com.MelteZa.XiYou.Common;
using Common;

public class GameView : MonoBehaviour {

	public static Transform traParent;
	public static GameView gameView;
	
	public static GameObject gobjPreset;
	
	/// <summary>
	/// Static, so the list outlives a scene reload; Awake replaces it so each load starts with no
	/// buffs.
	/// </summary>
	public static List<DAOJU_TYPE> listBuff = new List<DAOJU_TYPE>();
	
	void Awake(){
		listBuff = new List<DAOJU_TYPE> ();
	}
	
	void Start () {

		// Set in Start rather than Awake, so other objects that read gameView during their own
		// Awake see null.
		gameView = this;
	}
	
	public void TriggerJinDouYun(){
		Debug.LogError ("触发筋斗云，delegate");
	}
	
	public void AccountBack(){
		Debug.LogError ("结算返回主界面，delegate");
	}
	
	public void AccountAgain(){
		Debug.LogError ("结算再来一局，delegate");
	}
	
	public void AccountFenXiang(){
		Debug.LogError ("结算分享，delegate");
	}

	public void ChongZhiSucCall(){
		
		Debug.LogError ("充值成功,调用增加金币接口");

		GameObject gobjchongZhi = gobjPreset.transform.FindChild("ui_fourth").gameObject;

		UILabel uiLabelShow = gobjchongZhi.transform.FindChild ("ui_bak/txt_time").GetComponent<UILabel> ();
		
		// Runs on gameView, not this; gobjPreset must already hold the preset UI, and the panel is
		// found by the child path "ui_fourth".
		gameView.StartCoroutine (ArenaUIController.HideGameObjectSeconds (gobjchongZhi, uiLabelShow, -1));
	}
	
	public void ChongZhi(){
		Debug.LogError ("点击充值，跳转界面,delegate");

		// Goes straight to the success handling after logging the click.
		ChongZhiSucCall ();
	}

	public void GameContinue(){
		Debug.LogError ("游戏继续,delegate");
	}
	
	public void GameOver(){
		Debug.LogError ("复活截面10秒后游戏结束,delegate");
	}

	public void SetLanguage(){

		TextAsset txtAsset = (TextAsset)Resources.Load ("XiYouLocalization", typeof(TextAsset));
		Localization.LoadCSV (txtAsset);
		Localization.language = "Chinese";
	}

	/// <summary>
	/// Test sequence: adds one buff at 0 s, another at 3 s, and the first type again at 14 s (3 +
	/// 11).
	/// </summary>
	IEnumerator TestBuff(){
		
		ArenaUIController.AddBuff (DAOJU_TYPE.DAOJU_FANTUAN, 20);
		
		yield return new WaitForSeconds (3.0f);
		
		ArenaUIController.AddBuff (DAOJU_TYPE.DAOJU_JULINGZHENSHEN, 30);
		
		yield return new WaitForSeconds (11.0f);
		
		ArenaUIController.AddBuff (DAOJU_TYPE.DAOJU_FANTUAN, 20);
	}

	//刷新buff
	public void RefreshBuff(){
		
		Debug.LogError ("刷新buff列表,解除人物的buff,delegate");
		
		UIGrid uiGrid = gobjPreset.transform.FindChild ("ui_buff").GetComponent<UIGrid> ();
		
		// Makes the NGUI grid re-lay out its children on its next update, so the buff icons are
		// repositioned.
		uiGrid.repositionNow = true;
	}

	/// <summary>
	/// Returns null when the parent or path is null or the resource is missing. Otherwise the clone
	/// sits under gobjParent at local (x, y, z) with zero rotation and scale 0.5 on each axis,
	/// because the later scale assignment overrides Vector3.one.
	/// </summary>
	public static GameObject LoadResourcesGameObject(string path,Transform gobjParent , float x = 0, float y = 0, float z = 0){
		GameObject gobj = null;
		
		if (gobjParent != null && path != null) {
			
			gobj = LoadResourcesGameObject(path);
			
			if (gobj != null) {
				
				gobj.transform.parent = gobjParent;
				
				gobj.transform.localPosition = new Vector3(x, y, z);
				
				gobj.transform.localScale = Vector3.one;
				
				gobj.transform.localRotation = Quaternion.Euler(Vector3.zero);
				
				gobj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				
			}
		}
		
		return gobj;
	}
	
	/// <summary>
	/// Logs and returns null when Resources.Load finds nothing at path; otherwise returns a new
	/// instance, or null if the asset is not a GameObject.
	/// </summary>
	public static GameObject LoadResourcesGameObject(string path) {
		Object obj = Resources.Load(path);
		
		if (obj == null) {
			
			Debug.LogError("LoadResourcesGameObject Error:" + path);
			
			return null;
		}
		
		return (path != null) ? Object.Instantiate(obj) as GameObject : null;
	}

	void OnBillingResult(string result){
		
		Debug.Log ("BillingResult="+result);
		
		// Expects at least two '|'-separated fields; a second field equal to "1" counts as a
		// successful purchase.
		string[] results = result.Split('|');
		
		if ("1" == results[1]) {

			GameObject gobjTime = ArenaUIController.reviveGo.transform.FindChild("ui_time").gameObject;

			gobjTime.SetActive(true);
			
			// Stops every coroutine running on gameView, such as a hide timer, before starting the
			// 3-second countdown and the revive.
			gameView.StopAllCoroutines ();
			
			gameView.StartCoroutine (ArenaUIController.TimeCountdown (gobjTime.transform.FindChild ("txt_time").GetComponent<UILabel> (), 3));

			ArenaUIController.reviveGo.transform.FindChild("ui_fourth").gameObject.SetActive(false);

			RunnerBehaviour.ifPause = true;
			
			gameView.StartCoroutine(ArenaUIController.ReviveInvoke(3));


			// The billing index grows with the revive count: reviveTime 0 gives 2, 3 gives 5, and
			// 4 or more gives 6. It therefore stays within 2..6 for the BillingAmount, BillingType
			// and BillingIndexArray lookups.
			int itemsindex = 2;

			if (RunnerBehaviour.reviveTime < 5) {
				itemsindex += RunnerBehaviour.reviveTime;
			} else {
				itemsindex = 6;
			}

			float itemsMoney = GlobalConstant.BillingAmount[itemsindex];
			
			string itemsType = GlobalConstant.BillingType [itemsindex];
			
			string itemsName = GlobalConstant.BillingIndexArray [itemsindex];

			HttpService.GetSingleton ().Recharge (ArenaUIController.cpParam, "MM", itemsMoney, "1", itemsType, itemsName);

		} else {

			GameObject gobjTip = ArenaUIController.reviveGo.transform.FindChild("ui_fourth").gameObject;
			
			UILabel uiLabelShow = gobjTip.transform.FindChild ("ui_bak/txt_time").GetComponent<UILabel> ();
			
			gameView.StartCoroutine (ArenaUIController.HideGameObjectSeconds (gobjTip, uiLabelShow, -1));
		}

		// Re-enabled after both success and failure.
		ArenaUIController.reviveButton.SetActive (true);
	}

	void OnBillingResultJindouyun(string result){
		
		Debug.Log ("BillingResult="+result);
		
		string[] results = result.Split('|');
		
		if ("1" == results[1]) {
			
			ArenaUIController.jindouyunGo.SetActive (false);

			// Time scale is restored in both branches, so play resumes whether or not the purchase
			// succeeded.
			Time.timeScale = 1.0f;

			// Needs a subscriber on delegateJinDouYun, or invoking it throws.
			ArenaUIController.delegateJinDouYun ();

			// Uses the fixed index 1, unlike the revive path's count-based index.
			float itemsMoney = GlobalConstant.BillingAmount[1];
			
			string itemsType = GlobalConstant.BillingType [1];
			
			string itemsName = GlobalConstant.BillingIndexArray [1];
			
			HttpService.GetSingleton ().Recharge (ArenaUIController.cpParam, "MM", itemsMoney, "1", itemsType, itemsName);
			
		} else {

			Time.timeScale = 1.0f;

			ArenaUIController.jindouyunGo.SetActive(true);
		}
	}

}
