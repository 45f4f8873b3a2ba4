//功能：UI控制脚本
using UnityEngine;
using System.Collections;

using Com.MelteZa.XiYou.Common;
using Common;

/// <summary>
/// Handles clicks on the arena's NGUI buttons and holds static helpers that drive the in-game HUD,
/// the revive and flying-cloud offers, boss health bars and the end-of-run account screen; most
/// helpers resolve child paths under GameView.gobjPreset and run their coroutines on
/// GameView.gameView.
/// </summary>
public class ArenaUIController : MonoBehaviour {
	
	
	/// <summary>
	/// These static callbacks are invoked without null checks, so another component must assign
	/// each one before the button or countdown that fires it.
	/// </summary>
	public delegate void DelegateGameContinue();
	public static DelegateGameContinue delegateGameContinue;
	
	public delegate void DelegateGameOver();
	public static DelegateGameOver delegateGameOver;
	
	public delegate void DelegateChongzhi();
	public static DelegateChongzhi delegateChongZhi;
	
	public delegate void DelegateAccountBack();
	public static DelegateAccountBack delegateAccountBack;
	
	public delegate void DelegateAccountAgain();
	public static DelegateAccountAgain delegateAccountAgain;
	
	public delegate void DelegateAccountFenXiang();
	public static DelegateAccountFenXiang delegateAccountFenXiang;
	
	public delegate void DelegateJinDouYun();
	public static DelegateJinDouYun delegateJinDouYun;
	
	public delegate void DelegateRevive();
	public static DelegateRevive delegateRevive;
	
	/// <summary>
	/// Coin price of a revive, stored by Resurrection and read back when btn_fuhuo is clicked.
	/// </summary>
	public static int tarCoin = 10;
	/// <summary>
	/// Set by IsCanResurrection to the root object holding ui_time and ui_fourth.
	/// </summary>
	public static GameObject reviveGo = null;
	/// <summary>
	/// Set to the flying-cloud panel on every btn_jindouyun click, even when the click is then
	/// rejected.
	/// </summary>
	public static GameObject jindouyunGo = null;
	/// <summary>
	/// Set by btn_fuhuo before IsCanResurrection runs, because the not-enough-coins branch there
	/// hides this object.
	/// </summary>
	public static GameObject reviveButton = null;
	public static bool isMusicOn = true;
	/// <summary>
	/// Holds the value returned by the most recent BillingService.Billing call.
	/// </summary>
	public static string cpParam = string.Empty;
	
	/// <summary>
	/// The fields are static, so they outlive the scene; they are cleared here so that objects from
	/// an earlier scene are not reused, and the music flag is reloaded from storage.
	/// </summary>
	void Awake() {
		isMusicOn = DataReadWrite.GetSingleton().GetMusicEnable();
		reviveGo = null;
		jindouyunGo = null;
		reviveButton = null;
		cpParam = string.Empty;
	}
	
	/// <summary>
	/// One script serves many buttons: behaviour is chosen by this GameObject's name, so renaming a
	/// button in the prefab falls through to the default case and does nothing.
	/// </summary>
	void OnClick() {
		switch( this.gameObject.name ) {
			//开场界面
		case "btn_pause":
			// While guessing, the pause click is ignored.
			if(RunnerBehaviour.ifGuessing ) {
				return;
			}
			// The pause panel is a sibling of this button's parent, two levels up.
			GameObject gobjThird = this.transform.parent.parent.FindChild( "ui_third" ).gameObject;
			gobjThird.SetActive( true );
			RunnerBehaviour.ifPause = true;
			// Shows the one toggle that matches the current music state, so the next click flips
			// it.
			if( isMusicOn ) {
				gobjThird.transform.FindChild( "btn_yinxiao_on" ).gameObject.SetActive( true );
				gobjThird.transform.FindChild( "btn_yinxiao_off" ).gameObject.SetActive( false );
			}
			else {
				gobjThird.transform.FindChild( "btn_yinxiao_on" ).gameObject.SetActive( false );
				gobjThird.transform.FindChild( "btn_yinxiao_off" ).gameObject.SetActive( true );
			}
			// Freezes scaled time; btn_continue restores it.
			Time.timeScale = 0;
		break;
			//暂停界面展开
		case "btn_yinxiao_on":
			// Muting hides this button, shows its off twin, saves both music and sound as 0, then
			// ConfigSound applies the saved settings.
			this.gameObject.SetActive( false );
			this.transform.parent.FindChild("btn_yinxiao_off").gameObject.SetActive( true );
			isMusicOn = false;
			DataReadWrite.GetSingleton().SaveMusicEnable(0);
			DataReadWrite.GetSingleton().SaveSoundEnable(0);
			SceneStart.ConfigSound();
			break;
		case "btn_yinxiao_off":
			this.gameObject.SetActive( false );
			this.transform.parent.FindChild("btn_yinxiao_on").gameObject.SetActive( true );
			isMusicOn = true;
			DataReadWrite.GetSingleton().SaveMusicEnable(1);
			DataReadWrite.GetSingleton().SaveSoundEnable(1);
			SceneStart.ConfigSound();
			break;
		case "btn_back":
			GameObject gobjTipBef = this.transform.parent.FindChild("ui_tip").gameObject;
			gobjTipBef.SetActive( true );
			break;
			//退出游戏主界面
		case "btn_tip_comfirm":
			// Confirming the exit tip does the same as btn_account_back, without destroying a
			// panel.
			delegateAccountBack();
			break;
		case "btn_tip_cancel":
			this.transform.parent.gameObject.SetActive( false );
			break;
		case "btn_continue":
			// Time must be restored before the countdown starts: WaitForSeconds runs on scaled
			// time, so with timeScale 0 the countdown would never advance.
			Time.timeScale = 1;
			GameObject gobjTime = this.transform.parent.parent.FindChild("ui_time").gameObject;
			gobjTime.SetActive( true );
			this.transform.parent.gameObject.SetActive( false );
			UILabel txtTime = gobjTime.transform.FindChild("txt_time").GetComponent<UILabel>();
			// Started on GameView.gameView rather than on this button, because this button's
			// parent was just deactivated and coroutines on an inactive object stop.
			GameView.gameView.StartCoroutine(TimeCountdown(txtTime, 3));
			break;
			//神器金斗云
		case "btn_jindouyun":
			jindouyunGo = transform.parent.gameObject;
			// The cloud can be used only while layer 0 is in the Base Layer.Run state and the
			// runner is not stopped.
			if( RunnerBehaviour.animator.GetCurrentAnimatorStateInfo(0).nameHash != Animator.StringToHash("Base Layer.Run") ||
				RunnerBehaviour.isStop ) {
				return;
			}
			int jindouyunNum = DataReadWrite.GetSingleton().GetJinDouYun();
			int coinNumJindouyun = DataReadWrite.GetSingleton().GetCoin();
			// Pays with a stored item first, then with coins, else opens billing; for example,
			// with no items, 50 coins and a price of 30, 20 coins are saved.
			if( jindouyunNum > 0 ) {
				DataReadWrite.GetSingleton().SaveJinDouYun( jindouyunNum - 1 );
				delegateJinDouYun();
				transform.parent.gameObject.SetActive(false);
			}
			else if(coinNumJindouyun >= StatConstant.jindouyunCoin) {
				DataReadWrite.GetSingleton().SaveCoin(coinNumJindouyun - StatConstant.jindouyunCoin);
				delegateJinDouYun();
				transform.parent.gameObject.SetActive(false);
			}
			else {
				// Freezes the game and stops the runner's audio while the purchase flow is open;
				// the result goes to OnBillingResultJindouyun on GameStart.
				Time.timeScale = 0;
				RunnerBehaviour.audioSourceRole.Stop();
				transform.parent.gameObject.SetActive(false);
				cpParam = BillingService.Billing(GlobalConstant.BillingIndexArray[1], "GameStart", "OnBillingResultJindouyun");
			}
			break;
			//点击复活按钮
		case "btn_fuhuo":
			reviveButton = transform.parent.gameObject;
			// The great-grandparent is the root that contains both ui_time and ui_fourth.
			IsCanResurrection(transform.parent.parent.parent.gameObject, tarCoin);
			break;
		case "btn_chongzhi_cancel":
			// Cancel closes this sub-panel and resumes the revive countdown from the seconds left
			// in the label.
			GameObject gobj = this.transform.parent.parent.gameObject;
			UILabel txtTimeBak = gobj.transform.FindChild("ui_bak/txt_time").GetComponent<UILabel>();
			// Passing -1 makes HideGameObjectSeconds read the remaining seconds from the label.
			GameView.gameView.StartCoroutine( HideGameObjectSeconds( gobj, txtTimeBak, -1 ) );
			this.transform.parent.gameObject.SetActive(false);
			break;
			//确定充值
		case "btn_chongzhi_comfirm":
			// Confirm does the same as cancel: it resumes the countdown from the label and closes
			// this sub-panel.
			GameObject gobjBak = this.transform.parent.parent.gameObject;
			UILabel txtTimeBak1 = gobjBak.transform.FindChild("ui_bak/txt_time").GetComponent<UILabel>();
			GameView.gameView.StartCoroutine( HideGameObjectSeconds( gobjBak, txtTimeBak1, -1 ) );
			this.transform.parent.gameObject.SetActive(false);
			break;
			//结算界面
		case "btn_account_back":
			// Clearing gobjPreset before destroying the account panel keeps later code from
			// destroying or looking up paths in it.
			delegateAccountBack();
			GameView.gobjPreset = null;
			Destroy (this.transform.parent.gameObject);
			break;
		case "btn_account_again":
			delegateAccountAgain();
			GameView.gobjPreset = null;
			Destroy (this.transform.parent.gameObject);
			break;
		case "btn_account_fenxiang":
			// Sharing only invokes the callback and leaves the account panel open.
			delegateAccountFenXiang();
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Walks depth-first so every descendant gets the same flag, not only the root; a null root
	/// does nothing.
	/// </summary>
	public static void ActiveGameObject( GameObject go, bool active ) {
		if( go == null ) {
			return;
		}
		go.SetActive( active );
		for ( int i = 0; i < go.transform.childCount; i++ ) {
			go.transform.GetChild( i ).gameObject.SetActive( active );
			ActiveGameObject( go.transform.GetChild( i ).gameObject, active );
		}
	}
	
	/// <summary>
	/// 开始倒计时
	/// </summary>
	/// <returns>
	/// The countdown.
	/// </returns>
	public static IEnumerator TimeCountdown(UILabel txt, int time) {
		// Counts down on scaled time; with time 3 the label shows 3, 2, 1 about a second apart,
		// then the game resumes and the label's parent is hidden. A start of 0 resumes at once,
		// and a negative start does nothing.
		while( time > 0 ) {
			txt.text = string.Empty + time;
			yield return new WaitForSeconds(1f);
			time --;
		}
		if( time == 0 ) {
			delegateGameContinue();
			txt.transform.parent.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// 动态的增加金豆个数
	/// </summary>
	public static void AnimateIntegral(int curNum, int tarNum, float gDiaAniTime = 1.5f) {
		// Requires the HUD prefab to be the current GameView.gobjPreset.
		UILabel txt = GameView.gobjPreset.transform.FindChild("ui_first/txt_integral").GetComponent<UILabel>();
		GameView.gameView.StartCoroutine(AnimateNum(txt, curNum, tarNum, gDiaAniTime));
	}
	
	/// <summary>
	/// 动态的数值
	/// </summary>
	public static void AnimatePeach(int curNum, int tarNum, float gDiaAniTime = 1.5f) {
		UILabel txt = GameView.gobjPreset.transform.FindChild("ui_first/ui_bak/txt_peach").GetComponent<UILabel>();
		GameView.gameView.StartCoroutine(AnimateNum(txt, curNum, tarNum, gDiaAniTime));
	}
	
	/// <summary>
	/// 已累计距离
	/// </summary>
	/// <param name="distance">
	/// A <see cref="System.Int32"/>
	/// </param>
	public static void TxtDistance(int distance) {
		UILabel txt = GameView.gobjPreset.transform.FindChild("ui_first/ui_bak/txt_distance").GetComponent<UILabel>();
		txt.text = string.Empty + distance;
	}
	
	/// <summary>
	/// UI通用更新slider值
	/// </summary>
	public static void SliderHp(float hp) {
		// Accepts either a fraction or a percentage: 75 becomes 0.75, while 0.5 and exactly 1 are
		// used as they are.
		float percent = hp;
		if (hp > 1) {
			percent = percent / 100;
		}
		UISlider hpSlider = GameView.gobjPreset.transform.FindChild( "ui_first/hp_pro" ).GetComponent<UISlider>();
		hpSlider.value = percent;
	}
	
	
	/// <summary>
	/// 动态更新数字 
	/// </summary>
	public static IEnumerator AnimateNum(UILabel txt, int curNum, int tarNum, float gDiaAniTime = 1.5f) {
		// Equal values only yield once, so the label is left unchanged.
		if( curNum != tarNum ) {
			//动态递增
			float stime = 0;
			int dNum = tarNum - curNum;
			float aniDTime = 0;
			// Any difference under 100, negatives included, animates in 0.2 s; larger ones use
			// gDiaAniTime.
			if( dNum < 100 ) {
				aniDTime = 0.2f;
			}
			else {
				aniDTime = gDiaAniTime;
			}
			// Units per second; from 0 to 50 this is 250, so at 0.1 s the label reads 25. Progress
			// follows Time.deltaTime, so it stalls while timeScale is 0.
			float fdNum = ((float)tarNum - (float)curNum ) / aniDTime;
			while( stime < aniDTime ) {
				stime += Time.deltaTime;
				txt.text = string.Empty + (int)(curNum + fdNum * stime);
				yield return 0;
			}
			// The last frame can overshoot aniDTime, so the exact target is written at the end.
			txt.text = string.Empty + tarNum;
		}
		else {
			yield return 0;
		}
	}
	
	/// <summary>
	/// 是否显示金斗云
	/// </summary>
	/// <param name="curCoin">
	/// A <see cref="System.Int32"/>
	/// </param>
	/// <param name="tarCoin">
	/// A <see cref="System.Int32"/>
	/// </param>
	public static void IsJinDouYun( int curCoin, int tarCoin ) {
		// The tarCoin parameter hides the static field; only the price text is shown, and the
		// panel hides itself after 8 s.
		GameObject gobj = GameView.gobjPreset.transform.FindChild("ui_fifth").gameObject;
		gobj.SetActive(true);
		UILabel txt = gobj.transform.FindChild("btn_jindouyun/txt_num").GetComponent<UILabel>();
		txt.text = string.Empty + tarCoin + "金币";
		GameView.gameView.StartCoroutine(HideGameObjectForTime(gobj, 8));
	}
	
	/// <summary>
	/// 延时隐藏UI
	/// </summary>
	/// <returns>
	/// The game object.
	/// </returns>
	/// <param name='gobj'>
	/// Gobj.
	/// </param>
	/// <param name='time'>
	/// Time.
	/// </param>
	public static IEnumerator HideGameObjectForTime( GameObject gobj, float time ) {
		yield return new WaitForSeconds( time );
		// The object may be destroyed during the wait; Unity's equality check reports a destroyed
		// object as null.
		if( gobj != null ) {
			gobj.SetActive( false );
		}
	}
	
	/// <summary>
	/// 增加角色buff
	/// </summary>
	public static void AddBuff(DAOJU_TYPE daoJuType, int time) {
		// GameView.listBuff records which buff types already have an icon; each icon is named
		// after the type's integer value so this lookup can find it.
		UIGrid uigrid = GameView.gobjPreset.transform.FindChild("ui_buff").GetComponent<UIGrid>();
		if( GameView.listBuff.Contains(daoJuType) ) {
			Transform gobj = uigrid.transform.FindChild( string.Empty + ( int )daoJuType );
			UILabel txt = gobj.FindChild( "txt_num" ).GetComponent<UILabel>();
			// Cancels the icon's running countdown before starting one with the new time, so the
			// buff is refreshed rather than stacked.
			txt.GetComponent<RefreshBuffTime>().StopAllCoroutines();
			txt.GetComponent<RefreshBuffTime>().StartCoroutine(txt.GetComponent<RefreshBuffTime>().DestroyGameObjectForTime( txt, time ) );
		}
		else {
			GameView.listBuff.Add(daoJuType);
			// A new icon: its label gets the time, its sprite uses the enum member's name, and
			// repositionNow makes the grid lay out the new child.
			GameObject gobj = GameView.LoadResourcesGameObject("Prefab/Ui_buff_item", uigrid.transform);
			gobj.name = string.Empty + (int)daoJuType;
			UILabel txt = gobj.transform.FindChild("txt_num").GetComponent<UILabel>();
			txt.text = string.Empty + time;
			UISprite sprite = gobj.GetComponent<UISprite>();
			sprite.spriteName = string.Empty + daoJuType;
			uigrid.repositionNow = true;
		}
	}
	
	/// <summary>
	/// 复活界面
	/// </summary>
	public static void Resurrection(ROLE_TYPE playerType, float hp, int tarCoin) {
		// Stored before the hp check, so the price is updated even when no panel is shown.
		ArenaUIController.tarCoin = tarCoin;
		// The panel opens only at exactly zero hp.
		if(hp == 0) {
			GameObject gobj = GameView.gobjPreset.transform.FindChild("ui_fourth").gameObject;
			gobj.SetActive(true);
			UILabel txtInfo = gobj.transform.FindChild("ui_bak/txt_info").GetComponent<UILabel>();
			txtInfo.text = string.Empty + tarCoin + "金币";
			
			UILabel txtPlayer = gobj.transform.FindChild("ui_player/txt_dialog").GetComponent<UILabel>();
			UISprite spritePlayer = gobj.transform.FindChild("ui_player/ui_icon").GetComponent<UISprite>();
			UILabel txtGuanYin = gobj.transform.FindChild("ui_guanyin/txt_dialog").GetComponent<UILabel>();
			UISprite spriteGuanYin = gobj.transform.FindChild("ui_guanyin/ui_icon").GetComponent<UISprite>();
			txtGuanYin.text = string.Empty + Localization.Get("ROLE_GUANYIN");
			spriteGuanYin.spriteName = "guanyin";
			switch(playerType) {
			case ROLE_TYPE.ROLE_HOUZI:
				string houziName = Localization.Get("ROLE_HOUZI");
				txtPlayer.text = string.Empty + houziName;
				spritePlayer.spriteName = "wukong_head2";
				Vector3 hoiziPos = gobj.transform.FindChild("ui_player/ui_icon").localPosition;
				// Only this role moves the icon; other roles leave its position as it is.
				hoiziPos.x = -210;
				gobj.transform.FindChild("ui_player/ui_icon").localPosition = hoiziPos;
				break;
			case ROLE_TYPE.ROLE_CHANGE:
				string changeName = Localization.Get("ROLE_CHANGE");
				txtPlayer.text = string.Empty + changeName;
				spritePlayer.spriteName = "change_head";
				break;
			case ROLE_TYPE.ROLE_BAIGUJING:
				string baigujingName = Localization.Get("ROLE_BAIGUJING");
				txtPlayer.text = string.Empty + baigujingName;
				spritePlayer.spriteName = "baigujing_head";
				break;
			case ROLE_TYPE.ROLE_LONGNV:
				string longnvName = Localization.Get("ROLE_LONGNV");
				txtPlayer.text = string.Empty + longnvName;
				spritePlayer.spriteName = "longnv_head";
				break;
			default:
				break;
			}
			
			UILabel txt = gobj.transform.FindChild("ui_bak/txt_time").GetComponent<UILabel>();
			// A 3-second countdown that ends the game unless IsCanResurrection stops GameView's
			// coroutines first.
			GameView.gameView.StartCoroutine( HideGameObjectSeconds( gobj, txt, 3 ) );	
		}
	}
	
	/// <summary>
	/// 限时投放显示
	/// </summary>
	/// <param name='gobj'>
	/// Gobj.
	/// </param>
	public static IEnumerator HideGameObjectSeconds( GameObject gobj, UILabel txt, int time = -1 ) {
		if( time == -1 ) {
			// Reads a label such as "(2)": both parentheses become '0', giving "020", which parses
			// to 20, and 20 / 10 = 2; "(12)" gives "0120", or 12.
			time = int.Parse( txt.text.Replace('(', '0').Replace(')', '0') ) / 10;
		}
		while( time > 0 ) {
			txt.text = "(" + time + ")";
			yield return new WaitForSeconds( 1f );
			time --;
		}
		// Game over fires only when the count reaches zero; a negative start other than -1 skips
		// the loop and does nothing.
		if( time == 0 ) {
			delegateGameOver();
			gobj.SetActive( false );
		}
	}
	
	/// <summary>
	/// 是否能复活
	/// </summary>
	public static void IsCanResurrection(GameObject gobj, int tarCoin) {
		DataReadWrite dataRW = new DataReadWrite();
		int coinNum = dataRW.GetCoin();
		reviveGo = gobj;
		// On success the coins are saved first, then both the 3-second countdown and the 3-second
		// revive delay start, so the game resumes and the runner revives at about the same moment.
		if(coinNum >= tarCoin) {
			coinNum = coinNum - tarCoin;
			dataRW.SaveCoin(coinNum);
			//复活倒计时开启
			GameObject gobjTime = gobj.transform.FindChild("ui_time").gameObject;
			gobjTime.SetActive(true);
			// Stopping GameView's coroutines cancels the revive panel's game-over countdown; this
			// must come before the new coroutines start, or they would be stopped as well.
			GameView.gameView.StopAllCoroutines();
			GameView.gameView.StartCoroutine(TimeCountdown( gobjTime.transform.FindChild( "txt_time" ).GetComponent<UILabel>(), 3));
			gobj.transform.FindChild("ui_fourth").gameObject.SetActive(false);
			RunnerBehaviour.ifPause = true;
			GameView.gameView.StartCoroutine(ReviveInvoke(3));
		}
		else {
			//前往充值界面
			reviveButton.SetActive(false);
			// The billing index grows with earlier revives: reviveTime 0 to 4 gives 2 to 6, and 5
			// or more stays at 6; for example, reviveTime 3 gives 5.
			int index = 2;
			if(RunnerBehaviour.reviveTime < 5) {
				index = index + RunnerBehaviour.reviveTime;
			}
			else {
				index = 6;
			}
			cpParam = BillingService.Billing(GlobalConstant.BillingIndexArray[index], "GameStart", "OnBillingResult");
			// Stops the game-over countdown so it cannot fire while the purchase is open.
			GameView.gameView.StopAllCoroutines();
		}
	}
	
	/// <summary>
	/// 延时复活
	/// </summary>
	public static IEnumerator ReviveInvoke(int time) {
		// Waits on scaled time, so a timeScale of 0 would hold the revive back.
		yield return new WaitForSeconds(time);
		delegateRevive();
	}
	
	/// <summary>
	///boss关卡显示 
	/// </summary>
	public static void BossCheckpoint(string bossName, string bossIcon, float bossHp) {
		GameObject gobj = GameView.gobjPreset.transform.FindChild("ui_second").gameObject;
		UISprite sprite = gobj.transform.FindChild("ui_bosshead").GetComponent<UISprite>();
		sprite.spriteName = string.Empty + bossIcon;
		UILabel txtBossName = gobj.transform.FindChild("txt_bossname").GetComponent<UILabel>();
		txtBossName.text = string.Empty + bossName;
		// Health is split into five bars of 0.2 each: the bar for the current fifth shows (hp -
		// base) * 5, and the bar just below it is shown full. For example, 0.5 shows bar 1 full
		// and bar 2 at 0.5. A value outside 0 to 1 changes no bar, but the panel still opens.
		if( bossHp >= 0 && bossHp < 0.2 ) {
			gobj.transform.FindChild( "boss_hp_pro_4" ).gameObject.SetActive( false );
			gobj.transform.FindChild( "boss_hp_pro_3" ).gameObject.SetActive( false );
			gobj.transform.FindChild( "boss_hp_pro_2" ).gameObject.SetActive( false );
			gobj.transform.FindChild( "boss_hp_pro_1" ).gameObject.SetActive( false );
			gobj.transform.FindChild( "boss_hp_pro_0" ).gameObject.SetActive( true );
			gobj.transform.FindChild( "boss_hp_pro_0" ).GetComponent<UISlider>().value = bossHp * 5;
		}
		else if( bossHp >= 0.2 &&
				bossHp < 0.4 ) {
			gobj.transform.FindChild( "boss_hp_pro_4" ).gameObject.SetActive( false );
			gobj.transform.FindChild( "boss_hp_pro_3" ).gameObject.SetActive( false );
			gobj.transform.FindChild( "boss_hp_pro_2" ).gameObject.SetActive( false );
			gobj.transform.FindChild( "boss_hp_pro_1" ).gameObject.SetActive( true );
			gobj.transform.FindChild( "boss_hp_pro_0" ).gameObject.SetActive( true );
			gobj.transform.FindChild( "boss_hp_pro_0" ).GetComponent<UISlider>().value = 1;
			gobj.transform.FindChild( "boss_hp_pro_1" ).GetComponent<UISlider>().value = ( bossHp - 0.2f ) * 5;
		}
		else if( bossHp >= 0.4 && 
				bossHp < 0.6 ) {
			gobj.transform.FindChild( "boss_hp_pro_4" ).gameObject.SetActive( false );
			gobj.transform.FindChild( "boss_hp_pro_3" ).gameObject.SetActive( false );
			gobj.transform.FindChild( "boss_hp_pro_2" ).gameObject.SetActive( true );
			gobj.transform.FindChild( "boss_hp_pro_1" ).gameObject.SetActive( true );
			gobj.transform.FindChild( "boss_hp_pro_0" ).gameObject.SetActive( false );
			gobj.transform.FindChild( "boss_hp_pro_1" ).GetComponent<UISlider>().value = 1;
			gobj.transform.FindChild( "boss_hp_pro_2" ).GetComponent<UISlider>().value = ( bossHp - 0.4f ) * 5;
		}
		else if( bossHp >= 0.6 &&
				bossHp < 0.8 ) {
			gobj.transform.FindChild( "boss_hp_pro_4" ).gameObject.SetActive( false );
			gobj.transform.FindChild( "boss_hp_pro_3" ).gameObject.SetActive( true );
			gobj.transform.FindChild( "boss_hp_pro_2" ).gameObject.SetActive( true );
			gobj.transform.FindChild( "boss_hp_pro_1" ).gameObject.SetActive( false );
			gobj.transform.FindChild( "boss_hp_pro_0" ).gameObject.SetActive( false );
			gobj.transform.FindChild( "boss_hp_pro_2" ).GetComponent<UISlider>().value = 1;
			gobj.transform.FindChild( "boss_hp_pro_3" ).GetComponent<UISlider>().value = ( bossHp - 0.6f ) * 5;
		}
		else if( bossHp >= 0.8 &&
				bossHp <= 1 ) {
			gobj.transform.FindChild( "boss_hp_pro_4" ).gameObject.SetActive( true );
			gobj.transform.FindChild( "boss_hp_pro_3" ).gameObject.SetActive( true );
			gobj.transform.FindChild( "boss_hp_pro_2" ).gameObject.SetActive( false );
			gobj.transform.FindChild( "boss_hp_pro_1" ).gameObject.SetActive( false );
			gobj.transform.FindChild( "boss_hp_pro_0" ).gameObject.SetActive( false );
			gobj.transform.FindChild( "boss_hp_pro_3" ).GetComponent<UISlider>().value = 1;
			gobj.transform.FindChild( "boss_hp_pro_4" ).GetComponent<UISlider>().value = ( bossHp - 0.8f ) * 5;
		}
		gobj.SetActive( true );
	}
	
	/// <summary>
	/// 游戏结算
	/// </summary>
	/// <param name="playerType">
	/// 球员类型
	/// </param>
	/// <param name="peachNum">
	/// 收寿桃数
	/// </param>
	/// <param name="distance">
	/// 走出距离
	/// </param>
	/// <param name="killXiaoGuaiNum">
	/// 杀死小怪数
	/// </param>
	/// <param name="killBossNum">
	/// 杀死boss数
	/// </param>
	/// <param name="curScore">
	/// 当前关卡分数
	/// </param>
	/// <param name="highestScore">
	/// 当前最高分数
	/// </param>
	public static void GameAccount( ROLE_TYPE playerType, int peachNum, int distance, int killXiaoGuaiNum, int killBossNum, int curScore, int highestScore ) {
		// Replaces the HUD with the account prefab in the same static slot, so the helpers that
		// read GameView.gobjPreset now resolve paths against the account panel.
		if( GameView.gobjPreset != null ) {
			Destroy( GameView.gobjPreset );
			GameView.gobjPreset = null;
		}
		GameView.gobjPreset = GameView.LoadResourcesGameObject("Prefab/Ui_Account_Interface", GameView.traParent );
		UISprite sprite = GameView.gobjPreset.transform.FindChild("ui_icon").GetComponent<UISprite>();
		Vector3 spritePos = sprite.transform.localPosition;
		switch( playerType ) {
		case ROLE_TYPE.ROLE_HOUZI:
			sprite.spriteName = "houzi_half";
			break;
		case ROLE_TYPE.ROLE_CHANGE:
			sprite.spriteName = "change_half";
			break;
		case ROLE_TYPE.ROLE_BAIGUJING:
			sprite.spriteName = "baigujing_half";
			// Only this role moves the portrait, to a y of 180.
			spritePos.y = 180;
			break;
		case ROLE_TYPE.ROLE_LONGNV:
			sprite.spriteName = "longnv_half";
			break;
		default:
			break;
		}
		sprite.transform.localPosition = spritePos;
		UIGrid grid = GameView.gobjPreset.transform.FindChild("uigrid").GetComponent<UIGrid>();
		// Each stat row is turned on only when its count is positive; rows left out are then
		// packed by the grid reposition.
		if( peachNum > 0 ) {
			GameObject gobjPeach = grid.transform.FindChild("ui_4peach").gameObject;
			UILabel txtPeach = gobjPeach.transform.FindChild("txt_num").GetComponent<UILabel>();
			txtPeach.text = string.Empty + peachNum;
			gobjPeach.SetActive( true );
		}
		if( distance > 0 ) {
			GameObject gobjDistance = grid.transform.FindChild("ui_1distance").gameObject;
			UILabel txtDistance = gobjDistance.transform.FindChild("txt_num").GetComponent<UILabel>();
			txtDistance.text = string.Empty + distance;
			gobjDistance.SetActive( true );
		}
		if( killXiaoGuaiNum > 0 ) {
			GameObject gobjXiaoguai = grid.transform.FindChild("ui_3xiaoguai").gameObject;
			UILabel txtXiaoguai = gobjXiaoguai.transform.FindChild("txt_num").GetComponent<UILabel>();
			txtXiaoguai.text = string.Empty + killXiaoGuaiNum;
			gobjXiaoguai.SetActive( true );
		}
		if( killBossNum > 0 ) {
			GameObject gobjBoss = grid.transform.FindChild("ui_2boss").gameObject;
			UILabel txtBoss = gobjBoss.transform.FindChild("txt_num").GetComponent<UILabel>();
			txtBoss.text = string.Empty + killBossNum;
			gobjBoss.SetActive( true );
		}
		grid.repositionNow = true;
		UILabel txtScoreBefo = GameView.gobjPreset.transform.FindChild("txt_score").GetComponent<UILabel>();
		// The score counts up from 0, taking 0.2 s below 100 and 1.5 s otherwise.
		GameView.gameView.StartCoroutine(AnimateNum(txtScoreBefo, 0, curScore));
		// Only a strictly higher score shows the record badge; a tie shows the encouragement
		// panel.
		if( curScore > highestScore ) {
			GameView.gobjPreset.transform.FindChild("ui_pojilu").gameObject.SetActive( true );
			GameView.gobjPreset.transform.FindChild("btn_account_again").localPosition -= new Vector3( 0, 0, 0 );
		}
		else {
			GameView.gobjPreset.transform.FindChild("ui_jiayou").gameObject.SetActive( true );
		}
	}
}
