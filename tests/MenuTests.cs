/*
 * Plays the main menu through Session.Play command scripts and checks the printed output with
 * Assert.Contains, so each expected string is a run of lines in script order. Menu starts GameUI
 * directly on fresh prefs with the session cookie cleared. Play starts from Loading by default,
 * which the server tests give six seconds before acting, and calls that later pass "GameUI" keep
 * the session held in this process. GameServer from Session.Server is the other end: OtherPlayer
 * adds players to it over plain HTTP, and GetPlayer reads back what the menu sent.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>The main menu's jobs (issue 5), each played through the player's GameUI scene.</summary>
public class MenuTests
{
	/// <summary>
	/// Object-path prefixes for the command scripts. Each ends in '/' so a child name can be
	/// appended.
	/// </summary>
	const string Role = "UI Root/RoleUpgradePanel/Role/LevelDiscription/";
	const string Pet = "UI Root/RoleUpgradePanel/Pet/LevelDiscription/";
	const string Tip = "UI Root/GameTipPanel/TipBg/";
	const string Store = "UI Root/StorePanel/";
	const string Task = "UI Root/TaskPanel(Clone)/";
	const string Mail = "UI Root/Ui_Mail_Interface/";
	const string Bonus = "UI Root/LoginBonusPanel/";

	/// <summary>The menu started directly on fresh PlayerPrefs, not logged in (no session left from other tests).</summary>
	public static string Menu(string prefs, string commands)
	{
		Session.FreshPrefs(prefs);
		// HttpService keeps its cookie in static state, so clearing it here stops a login from an
		// earlier test counting as a session.
		HttpService.cookie = null;
		return Play(commands, "GameUI");
	}

	/// <summary>What the player printed, less HttpService's logs of its requests (printed whenever an answer comes).</summary>
	static string Play(string commands, string scene = "Loading")
	{
		// Drops lines containing "request ok" or "error is" and lines starting with "[{". These
		// arrive whenever answers come back and would otherwise split the expected runs of output.
		return string.Join("\n", Session.Play(commands, scene).Split('\n').Where(l => !l.Contains("request ok") && !l.Contains("error is") && !l.StartsWith("[{")));
	}

	/// <summary>Another player on the server, with a best score.</summary>
	static void OtherPlayer(GameServer server, string device, int highScore)
	{
		using (HttpClient http = new HttpClient())
		{
			string game = server.Url + "/services/game";
			http.PostAsync(game + "/register", new StringContent("{\"machineCode\":\"" + device + "\"}")).Wait();
			HttpResponseMessage login = http.GetAsync(game + "/login/" + device).Result;
			HttpRequestMessage post = new HttpRequestMessage(HttpMethod.Post, game + "/updateplayer");
			// Sends the login's Set-Cookie values back joined by ';' so that updateplayer sets the
			// best score of this device's player. GetValues throws if the login set no cookie.
			post.Headers.Add("Cookie", string.Join(";", login.Headers.GetValues("Set-Cookie")));
			post.Content = new StringContent("{\"highScore\":" + highScore + "}", Encoding.UTF8);
			http.SendAsync(post).Wait();
		}
	}

	[Fact]
	public void HeaderShowsSavedCoinsPeachesBestScoreAndRank()
	{
		string output = Menu("{\"Coin\": 1234, \"PanTao\": 567, \"BestScore\": 8910, \"PLAYER_RANKING\": 3}",
			"wait 0.2; text MoneyTipR/Score; text MoneyTipL/Score; text MainUI_Left/Best/Number; text MainUI_Left/Rank/Number");
		// Printed in script order: coins, peaches, best score, rank.
		Assert.Contains("1234\n567\n8910\n3\n", output);
	}

	[Fact]
	public void LockedHeroDisablesStartAndUnlockedHeroStartsTheRun()
	{
		const string start = "UI Root/MainUI_Down/GameStart_Btn";
		string output = Menu(null, "wait 0.2; send UI Root ChangeRoleDown; text UI Root/MainUI_Down/TipText; active RoleList/baigujing; click " + start
			+ "; send UI Root ChangeRoleUp; press UI Root/MainUI_Down/RoleListRollView/Grid/Item2; active RoleList/longnv; click " + start
			+ "; press UI Root/MainUI_Down/RoleListRollView/Grid/Item0; text UI Root/MainUI_Down/TipText; active UI Root/MainUI_Down/RoleListRollView/Grid/Item2/Model; click "
			+ start + "; wait 0.7; scene; prefs CurrentBattleRole");
		string refused = "error: '" + start + "' cannot be clicked now\n";
		// The trace runs as follows. The locked hero prints its tip text, its model shows and
		// start is refused, and the same happens for the second pick. Item0 then clears the tip
		// text to an empty line and hides Item2's model, and start loads Stage_1 with
		// CurrentBattleRole 0.
		Assert.Contains("该角色还未激活，请到角色面板激活!\ntrue\n" + refused + "true\n" + refused + "\nfalse\n", output);
		Assert.Contains("Stage_1\n0\n", output);
	}

	[Fact]
	public void HeroPanelUnlocksSetsBattleHeroAndTooFewCoinsOpenTheStore()
	{
		using (GameServer server = Session.Server())
		{
			Session.FreshPrefs("{\"PanTao\": 2100, \"Coin\": 100, \"Role4\": 1}");
			string output = Play("wait 6; send UI Root ShowRolePanel; click " + Role + "RoleBoarder/ButtonR; text " + Role
				+ "LevelBoarder/InnerBottomBoarder/NeedPanTaoNumber; click " + Role + "ActiveRoleBtn; text " + Role + "LevelBoarder/InnerBottomBoarder/NeedPanTaoNumber; click UI Root/RoleUpgradePanel/BattleBtn"
				+ "; prefs Role1; prefs PanTao; prefs CurrentBattleRole; click " + Role + "RoleBoarder/ButtonR; click " + Role + "ActiveRoleBtn; text " + Tip
				+ "Words; prefs Role2; click " + Tip + "YesBtn; active UI Root/StorePanel; send UI Root HideStorePanelAndBack; click UI Root/RoleUpgradePanel/TapPetBtn"
				+ "; click " + Pet + "UpgradeRoleBtn; prefs Role4Level; prefs PanTao; wait 1.5");
			// With 2100 peaches, the next hero's price is 2000 and its label is empty once it is
			// unlocked. Role1 becomes 1 with 100 peaches left and is made the battle hero. The
			// following hero needs coins, so the coin tip shows, Role2 stays 0 and Yes opens the
			// store. The pet upgrade then spends the last 100 peaches to reach level 2.
			Assert.Contains("2000\n\n1\n100\n1\n金币不足，前往商店获取更多金币！\n0\ntrue\n2\n0\n", output);
			var roles = server.GetPlayer(SystemInfo.deviceUniqueIdentifier)["roles"];
			Assert.Equal("1", roles["1"]["active"].ToJsonString());
			Assert.Equal("2", roles["4"]["grade"].ToJsonString());
		}
		// With no server session the unlock is not sent, so it stays marked to resend.
		Assert.Equal("1\n", Menu("{\"PanTao\": 2000}", "wait 0.2; send UI Root ShowRolePanel; click " + Role + "RoleBoarder/ButtonR; click " + Role + "ActiveRoleBtn; wait 1; prefs FAIL_HTTP_ACTIVE_ROLE_1"));
	}

	[Fact]
	public void PetPanelPagesSetsTheBattlePetAndRefusesAnUpgradeWithTooFewPeaches()
	{
		string output = Menu("{\"PanTao\": 50, \"Role4\": 1, \"Role5\": 1}", "wait 0.2; send UI Root ShowRolePanel; click UI Root/RoleUpgradePanel/TapPetBtn; text " + Pet
			+ "RoleBoarder/Introduction; click " + Pet + "RoleBoarder/ButtonR; text " + Pet + "RoleBoarder/Introduction; click UI Root/RoleUpgradePanel/BattleBtn"
			+ "; prefs CurrentBattlePet; click " + Pet + "UpgradeRoleBtn; text " + Tip + "Words; prefs Role5Level; prefs PanTao");
		// Expects both pets' introductions in page order and CurrentBattlePet 5 for the second.
		// Then comes the peach tip, with Role5Level 1 and the 50 peaches unchanged.
		Assert.Contains("仙狐，机灵的小狐狸，会帮主人攻击妖怪。\n玉兔，可爱的小兔子，会帮主人攻击妖怪。\n5\n蟠桃不足，前往商店获取更多蟠桃！\n1\n50\n", output);
	}

	[Fact]
	public void StoreUnlocksAndUpgradesPropsSellsPeachesAndRealMoneyBuysNothing()
	{
		const string dj = Store + "DaoJuList/ItemDaoJu";
		string output = Menu("{\"Coin\": 170, \"PanTao\": 1600}", "wait 0.2; click UI Root/Store_Btn; text " + dj + "2/ActiveBtn/num; click " + dj + "2/ActiveBtn; text "
			+ dj + "2/BuyBtn/num; click " + dj + "2/BuyBtn; prefs DaoJu2Level; text " + dj + "2/BuyBtn/num; click " + dj + "5/ActiveBtn; prefs DaoJu5Active; click "
			+ dj + "3/ActiveBtn; text " + Tip + "Words; click " + Tip + "CancelBtn; click " + Store + "TapPanTaoBtn; active " + Store + "DaoJuList; click " + Store
			+ "PanTaoList/ItemPanTao(Clone)/BuyBtn; prefs Coin; prefs PanTao; click " + Tip + "YesBtn; click " + Store + "TapDaoJuBtn; text " + dj + "0/ActiveBtn/num; click "
			+ dj + "0/ActiveBtn; click " + Store + "TapCoinBtn; click " + Store + "StoreCoinList/ItemCoin0/BuyBtn; wait 0.2; prefs DaoJu0Active; prefs Coin; text MoneyTipR/Score");
		// Starting from 170 coins and 1600 peaches, prop 2 unlocks for 500 peaches and its upgrade
		// costs 1100, leaving 0 peaches at level 2 with a next price of 2570. Prop 5 takes 50
		// coins and prop 3 is refused. The peach tab hides the prop list, and the basket turns 20
		// coins into 1000 peaches, leaving 100 coins. Prop 0 is priced RMB30.
		Assert.Contains("500\n1100\n2\n2570\n1\n蟠桃不足，前往商店获取更多蟠桃！\nfalse\n100\n1000\nRMB30\n", output);
		Assert.Contains("BillingResult=001|0|", output);
		Assert.Contains("BillingResult=010|0|", output);
		// Buying with real money only prints billing lines: prop 0 stays locked, and the coins and
		// their label stay at 100.
		Assert.Contains("\n0\n100\n100\n", output);
	}

	[Fact]
	public void TaskPanelClaimsDailyStageAndAchievementPrizesAndGivesTheButtonBackWhenTheServerIsDown()
	{
		using (GameServer server = Session.Server())
		{
			server.Today = new DateTime(2026, 5, 20);
			// Logged in on the day already counted, so the login bonus does not reset the finished daily task.
			Session.FreshPrefs("{\"LastLoginDay\": \"20260520\", \"EveryDayTaskRunMeter_0\": 1, \"PassTask_0\": 1, \"Achievement_2001\": 1}");
			string output = Play("wait 6; click UI Root/MainUI_Right/Task_Btn; click " + Task + "RenWuObj/ItemTask2/PrizeBtn; prefs PanTao; click " + Task
				+ "RenWuObj/ItemTask2/PrizeBtn; click " + Task + "RenWuObj/PassTask/PrizeBtn; wait 1; prefs PassTask_0; prefs Coin; click " + Task + "TapChengJiuBtn; click "
				+ Task + "ChengjiuObj/List/ItemAchievement(Clone)/PrizeBtn; wait 1; prefs Achievement_2001; prefs PanTao; click " + Task + "BackBtn; active UI Root/Store_Btn");
			Assert.Contains("50\nerror: '" + Task + "RenWuObj/ItemTask2/PrizeBtn' cannot be clicked now\n", output);
			// The daily prize gives 50 peaches and disables its button. The stage prize sets
			// PassTask_0 to -1 and gives 20 coins. The achievement adds 1400 peaches for 1450 in
			// all, and leaving the panel shows the store button again.
			Assert.Contains("-1\n20\n", output);
			Assert.Contains("-1\n1450\ntrue\n", output);
			var tasks = server.GetPlayer(SystemInfo.deviceUniqueIdentifier)["tasks"];
			Assert.Equal("-1", tasks["0"]["flag"].ToJsonString());
			Assert.Equal("-1", tasks["2001"]["flag"].ToJsonString());
			// Stops the server partway through while this process keeps the session, so the second
			// half runs offline.
			server.Dispose();

			// Still logged in (this process keeps the session), with the server gone.
			Session.FreshPrefs("{\"PassTask_0\": 1, \"CurServerDay\": \"20260520\", \"LastLoginDay\": \"20260520\"}");
			output = Play("wait 0.2; click UI Root/MainUI_Right/Task_Btn; click " + Task + "RenWuObj/PassTask/PrizeBtn; wait 1; text " + Tip
				+ "Words; prefs PassTask_0; prefs Coin; click " + Tip + "YesBtn; click " + Task + "RenWuObj/PassTask/PrizeBtn", "GameUI");
			// The failed claim shows the network tip and leaves PassTask_0 at 1 and coins at 0.
			// After Yes, the prize button accepts a click again.
			Assert.Contains("领取任务奖励失败，请确认是否网络正常！\n1\n0\n", output);
			Assert.DoesNotContain("cannot be clicked", output);
		}
	}

	[Fact]
	public void AClaimNeverSentForWantOfASessionFailsAndGrantsNothing()
	{
		string output = Menu("{\"PassTask_0\": 1, \"Coin\": 55, \"PanTao\": 66}", "wait 0.2; click UI Root/MainUI_Right/Task_Btn; click " + Task
			+ "RenWuObj/PassTask/PrizeBtn; wait 1; text " + Tip + "Words; prefs PassTask_0; prefs Coin; prefs PanTao");
		Assert.Contains("领取任务奖励失败，请确认是否网络正常！\n1\n55\n66\n", output);
	}

	[Fact]
	public void MapPanelRefusesALockedStageAndStartsAnAllowedOne()
	{
		string output = Menu("{\"BestTaskLevel\": 1}", "wait 0.2; send UI Root ShowMapPanel; click UI Root/MapPanel/TaskLevel3; click UI Root/MapPanel/TaskStart_Btn"
			+ "; prefs SelectedTaskLevel; click UI Root/MapPanel/TaskLevel1; click UI Root/MapPanel/TaskStart_Btn; prefs SelectedTaskLevel; wait 0.7; scene");
		// Starting the locked stage leaves SelectedTaskLevel at 1. TaskLevel1 stores 0, and its
		// start loads Stage_1.
		Assert.Contains("1\n0\n", output);
		Assert.Contains("Stage_1\n", output);
	}

	[Fact]
	public void SettingsAreSavedAndTheRunPlaysWithThem()
	{
		const string panel = "UI Root/SystemSettingPanel/";
		string output = Menu(null, "wait 0.2; send UI Root ShowSettingPanel; send " + panel + "MusicSlider OnKey LeftArrow; send " + panel + "SoundSlider OnKey RightArrow"
			+ "; click " + panel + "MusicSlider/CheckBox; prefs MusicVolum; prefs SoundVolum; prefs MusicEnable; prefs SoundEnable; send UI Root HideSettingPanelAndBack"
			+ "; send UI Root GameStart; wait 0.8; scene");
		// Printed as music volume, sound volume, then the two flags: the checkbox turned music off
		// and left sound on.
		Assert.Contains("0.675\n0.925\n0\n1\n", output);
		Assert.Contains("Stage_1\n", output);
		// Once the run has loaded, its music and sound sources carry the saved mute settings and
		// volumes.
		AudioSource music = Host.FindAny("GameStart/UI Camera").GetComponent<AudioSource>();
		AudioSource sound = Host.FindAny("Sounds/RoleSound").GetComponent<AudioSource>();
		Assert.True(music.mute);
		Assert.Equal(0.675f, music.volume);
		Assert.False(sound.mute);
		Assert.Equal(0.925f, sound.volume);
	}

	[Fact]
	public void LoginBonusOpensOnANewServerDayOnly()
	{
		using (GameServer server = Session.Server())
		{
			server.Today = new DateTime(2026, 3, 10);
			Session.FreshPrefs("{\"LastLoginDay\": \"20260309\", \"SeqLoginDays\": 1, \"EveryDaybonus00\": \"20263\", \"EveryDayTaskRunMeter_0\": 1, \"Coin\": 5}");
			string output = Play("wait 6; active " + Bonus + "LoginBonus; prefs SeqLoginDays; prefs EveryDayTaskRunMeter_0; click " + Bonus
				+ "LoginBonus/GetLoginBonusBtn; text " + Bonus + "LoginBonusGet/BonusWords/BonusValue; prefs Coin; text MoneyTipR/Score; prefs EveryDaybonus10; click "
				+ Bonus + "LoginBonusGet/KnowBtn; active " + Bonus + "LoginBonusGet");
			// On a server day after the stored one, the bonus opens and SeqLoginDays goes from 1
			// to 2, while the daily run task resets to 0. Day 2 gives 10 coins, for 15 in both
			// prefs and label. Its mark EveryDaybonus10 (row 1, column 0) gets "20263", and Know
			// closes the result.
			Assert.Contains("true\n2\n0\n10\n15\n15\n20263\nfalse\n", output);
			// The same server day again (still logged in): nothing opens, nothing more is given.
			output = Play("wait 0.2; active " + Bonus + "LoginBonus; prefs SeqLoginDays; prefs Coin", "GameUI");
			Assert.Contains("false\n2\n15\n", output);
		}
		// A later day with no server login: nothing opens and the day is not counted.
		Assert.Contains("false\n2\n", Menu("{\"CurServerDay\": \"20260311\", \"LastLoginDay\": \"20260310\", \"SeqLoginDays\": 2}", "wait 0.2; active " + Bonus + "LoginBonus; prefs SeqLoginDays"));
	}

	[Fact]
	public void MailPanelShowsActivitiesListsMailsAndClaimAllGrantsThemOnce()
	{
		using (GameServer server = Session.Server())
		{
			Session.FreshPrefs("{\"PanTao\": 1, \"Coin\": 2}");
			// The same claim steps run twice, and the second run must grant nothing.
			string claim = "; click " + Mail + "btn_mail_xitong; wait 1; click " + Mail + "btn_mail_xitong/content/btn_mail_xitong_lingqu; wait 1";
			string output = Play("wait 6; send UI Root ShowActivityPanel; wait 1; active " + Mail + "; text " + Mail + "btn_mail_huodong/tishi/txt_tishi; text " + Mail
				+ "btn_mail_huodong/content/scrollview/New Game Object/Ui_Mail_HuoDong_Item/Tween/txt_title; click " + Mail + "btn_mail_xitong; wait 1; text " + Mail
				+ "btn_mail_xitong/tishi/txt_tishi; text " + Mail + "btn_mail_xitong/content/scrollview/New Game Object/Ui_Mail_XiTong_Item/txt_title" + claim
				+ "; prefs PanTao; prefs Coin; prefs Role2; active " + Mail + "; send UI Root ShowActivityPanel; wait 1" + claim + "; prefs PanTao; active " + Mail);
			Assert.Contains("true\n2\n双倍蟠桃\n", output);
			Assert.Contains("3\n新手礼包\n", output);
			// Claim-all turned 1 peach into 21 and 2 coins into 502, unlocked Role2 and closed the
			// panel. After reopening, a second claim-all leaves 21 peaches.
			Assert.Contains("21\n502\n1\nfalse\n", output);
			Assert.Contains("21\nfalse\n", output);
			Assert.Empty(server.GetPlayer(SystemInfo.deviceUniqueIdentifier)["mails"].AsArray());
		}
	}

	[Fact]
	public void FriendRankingListsTheOtherPlayersWithTheOwnEntryInItsPlace()
	{
		using (GameServer server = Session.Server())
		{
			// Best scores of 900 and 100 sit around the own 500, so the own row should fall
			// second.
			OtherPlayer(server, "friend-high", 900);
			OtherPlayer(server, "friend-low", 100);
			Session.FreshPrefs("{\"BestScore\": 500}");
			string output = Play("wait 6; send UI Root ShowFriendRankingPanel; wait 1; active UI Root/Ui_Rank_Interface; text UI Root/Ui_Rank_Interface/ui_score/txt_score"
				+ "; active UI Root/Store_Btn; send UI Root HideFriendRankingPanelAndBack; active UI Root/Store_Btn");
			// The panel opens showing the own 500. The store button is hidden while it is open and
			// shown again after it closes.
			Assert.Contains("true\n500\nfalse\ntrue\n", output);
			Transform grid = Host.FindAny("UI Root/Ui_Rank_Interface/scrollview/uigrid").transform;
			string[] names = new string[grid.childCount];
			for (int i = 0; i < names.Length; i++) names[i] = grid.GetChild(i).Find("txt_name").GetComponent<UILabel>().text;
			Assert.Equal(new[] { "player1001", "player1003", "player1002" }, names);
			// A name with a space, comma or quote stays whole in the own row.
			PlayerPrefs.SetString("USER_NAME", "Tom \"T\", Lee");
			Play("send UI Root ShowFriendRankingPanel; wait 1", "GameUI");
			Assert.Equal("Tom \"T\", Lee", Host.FindAny("UI Root/Ui_Rank_Interface/scrollview/uigrid").transform.GetChild(1).Find("txt_name").GetComponent<UILabel>().text);
		}
	}

	[Fact]
	public void NoticesAndToastsShowAndEscapeOrLogoffQuit()
	{
		Menu(null, "wait 0.2");
		GameViewMessage.gameViewMessage.StartCoroutine(MessageUIController.ShowMessageTip("网络错误", 0.2f));
		// The 0.2-second toast is up at 0.1 seconds and destroyed by 0.4.
		Host.Run(0.1f);
		Assert.Equal("网络错误", Host.FindAny("UI Root/Ui_Message_Interface(Clone)/ui_bottom/txt_info").GetComponent<UILabel>().text);
		Host.Run(0.3f);
		Assert.Null(Host.FindAny("UI Root/Ui_Message_Interface(Clone)"));
		Assert.False(GameViewMessage.isAgain);

		const string buy = Store + "PanTaoList/ItemPanTao(Clone)/BuyBtn";
		string output = Menu("{\"Coin\": 20}", "wait 0.2; click UI Root/Store_Btn; click " + Store + "TapPanTaoBtn; click " + buy + "; text " + Tip + "Words; active " + Tip
			+ "CancelBtn; click " + Tip + "YesBtn; active " + Tip + "; click " + buy + "; text " + Tip + "Words; active " + Tip + "CancelBtn; click " + Tip + "CancelBtn; active "
			+ Tip + "; active UI Root/StorePanel; key Escape; wait 0.2; scene");
		// The 20-coin purchase succeeds with no cancel button, and Yes closes the tip. The second
		// purchase lacks coins and shows cancel, and cancel closes the tip with the store still
		// open. Escape then quits instead of loading a scene.
		Assert.Contains("购买成功！\nfalse\nfalse\n金币不足，前往商店获取更多金币！\ntrue\nfalse\ntrue\nApplication.Quit\n", output);
		Assert.DoesNotContain("GameUI", output);
		output = Menu(null, "wait 0.2; send UI Root Logoff; wait 0.2; scene");
		Assert.Contains("Application.Quit\n", output);
		Assert.DoesNotContain("GameUI", output);
	}

	[Fact]
	public void FingerGuessShowsAndReportsItsResultAndPropButtonsCountDown()
	{
		const string bar = "UI Root/Anchor/Ui_Prop_Interface(Clone)/ui_bottom/btn_dingshenfu";
		// RunnerBehaviour.isStop is static, so it is set to false before the menu starts.
		RunnerBehaviour.isStop = false;
		string output = Menu(null, "wait 0.2; click " + bar + "; click " + bar + "; text " + bar + "/txt_num; click " + bar + "; active " + bar + "/txt_num; click " + bar
			+ "; click UI Root/Anchor/Ui_FingerGuess_Interface(Clone)/ui_main/btn_ShiTou; wait 2.2");
		// Each use reports to GameViewProp (once a menu start: its Start adds to the static delegates).
		Assert.Contains("Error: 触发定身符，delegate\n", output);
		// With the delegate lines removed, two uses leave a count of 1, the third hides the count,
		// and a fourth click is refused.
		Assert.Contains("1\nfalse\nerror: '" + bar + "' cannot be clicked now\n", output.Replace("Error: 触发定身符，delegate\n", ""));
		string icon = Host.FindAny("UI Root/Anchor/Ui_Guess_Result(Clone)/icon").GetComponent<UISprite>().spriteName;
		// The hand is drawn at random, so the expected report is chosen from the result icon
		// shown.
		string report = icon == "ying" ? "玩家赢" : icon == "pingshou" ? "平手" : icon == "shu" ? "玩家输" : "no result";
		Assert.Contains("Error: " + report + "\n", output);
	}
}
