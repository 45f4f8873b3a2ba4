/*
 * Calls the menu's controller scripts directly once MenuTests.Menu has started GameUI on given
 * prefs, then reads PlayerPrefs, UI labels and the current tip. Tip() both reads and hides the
 * tip, so each assertion on it sees only what the call just before raised. The localization test
 * swaps in a small made-up table and puts the game's table back in finally, before checking that
 * table's keys. The JSON test needs no scene.
 */
using System.Text;
using SimpleJSON;
using UnityEngine;
using Xunit;

/// <summary>The rules the menu's jobs rest on: prices and currencies, the not-enough branches, the login bonus's days
/// and months, the localization table and the lenient JSON reader. Each starts the menu, then calls its scripts.</summary>
public class MenuRuleTests
{
	/// <summary>
	/// Relies on HideTip clearing mCurTip, as the TIP_NONE check after a successful unlock expects.
	/// </summary>
	static GameTipMngr.TIP_TYPE Tip()
	{
		GameTipMngr.TIP_TYPE tip = GameTipMngr.GetSingleton().mCurTip;
		GameTipMngr.GetSingleton().HideTip();
		return tip;
	}

	[Fact]
	public void HeroesAndPetsCostTheirPriceInTheirCurrencyAndTooLittleChangesNothing()
	{
		MenuTests.Menu("{\"PanTao\": 1999, \"Coin\": 300}", "wait 0.2");
		RoleUpgradePanelCtrl panel = Host.FindAny("UI Root/RoleUpgradePanel/Role").GetComponent<RoleUpgradePanelCtrl>();
		// With 1999 peaches and 300 coins, Role1 costs 2000 peaches, one short, so it raises the
		// peach tip and stays locked. Role2 costs all 300 coins and leaves the peaches untouched.
		// Role3 is priced in coins, now 0, so the coin tip shows.
		panel.ActiveRole(1);
		Assert.Equal(GameTipMngr.TIP_TYPE.TIP_NOT_ENOUGH_PANTAO, Tip());
		Assert.Equal(0, PlayerPrefs.GetInt("Role1"));
		panel.ActiveRole(2);
		Assert.Equal(GameTipMngr.TIP_TYPE.TIP_NONE, Tip());
		Assert.Equal(1, PlayerPrefs.GetInt("Role2"));
		Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(1999, PlayerPrefs.GetInt("PanTao"));
		panel.ActiveRole(3);
		Assert.Equal(GameTipMngr.TIP_TYPE.TIP_NOT_ENOUGH_COIN, Tip());
		Assert.Equal(0, PlayerPrefs.GetInt("Role3"));
		PlayerPrefs.SetInt("PanTao", 2000);
		panel.ActiveRole(1);
		Assert.Equal(1, PlayerPrefs.GetInt("Role1"));
		Assert.Equal(0, PlayerPrefs.GetInt("PanTao"));

		// A pet's next level costs the price of its present level, in peaches.
		PlayerPrefs.SetInt("Role5Level", 3);
		PlayerPrefs.SetInt("PanTao", 300);
		panel.UpgradeRole(5);
		Assert.Equal(4, PlayerPrefs.GetInt("Role5Level"));
		Assert.Equal(0, PlayerPrefs.GetInt("PanTao"));
		// Going from level 3 to 4 took all 300 peaches, so with 0 left the next upgrade is refused
		// and the level stays 4.
		panel.UpgradeRole(5);
		Assert.Equal(GameTipMngr.TIP_TYPE.TIP_NOT_ENOUGH_PANTAO, Tip());
		Assert.Equal(4, PlayerPrefs.GetInt("Role5Level"));
	}

	[Fact]
	public void StorePricesRiseWithThePropsLevelAndEachCurrencyIsChecked()
	{
		MenuTests.Menu("{\"DaoJu2Active\": 1, \"DaoJu2Level\": 2, \"PanTao\": 2569, \"Coin\": 49}", "wait 0.2; click UI Root/Store_Btn");
		DaoJuItem shield = Host.FindAny("UI Root/StorePanel/DaoJuList/ItemDaoJu2").GetComponent<DaoJuItem>();
		// UpgradNum is the next level's price: 2570 peaches at level 2, one more than the player
		// holds, and 4350 once the prop is at level 3.
		Assert.Equal(2570, shield.UpgradNum);
		UICamera.Click(shield.UpgradeBtn);
		Assert.Equal(GameTipMngr.TIP_TYPE.TIP_NOT_ENOUGH_PANTAO, Tip());
		Assert.Equal(2, PlayerPrefs.GetInt("DaoJu2Level"));
		PlayerPrefs.SetInt("PanTao", 2570);
		UICamera.Click(shield.UpgradeBtn);
		Assert.Equal(3, PlayerPrefs.GetInt("DaoJu2Level"));
		Assert.Equal(0, PlayerPrefs.GetInt("PanTao"));
		Assert.Equal(4350, shield.UpgradNum);

		GameObject furnace = Host.FindAny("UI Root/StorePanel/DaoJuList/ItemDaoJu5/ActiveBtn");
		// Unlocking prop 5 costs 50 coins: 49 is refused with the coin tip, while 50 unlocks it
		// and leaves 0.
		UICamera.Click(furnace);
		Assert.Equal(GameTipMngr.TIP_TYPE.TIP_NOT_ENOUGH_COIN, Tip());
		Assert.Equal(0, PlayerPrefs.GetInt("DaoJu5Active"));
		PlayerPrefs.SetInt("Coin", 50);
		UICamera.Click(furnace);
		Assert.Equal(1, PlayerPrefs.GetInt("DaoJu5Active"));
		Assert.Equal(0, PlayerPrefs.GetInt("Coin"));

		UICamera.Click(Host.FindAny("UI Root/StorePanel/TapPanTaoBtn"));
		GameObject basket = Host.FindAny("UI Root/StorePanel/PanTaoList/ItemPanTao(Clone)/BuyBtn");
		PlayerPrefs.SetInt("Coin", 19);
		// The first peach basket costs 20 coins and gives 1000 peaches, so at 19 coins nothing is
		// bought.
		UICamera.Click(basket);
		Assert.Equal(GameTipMngr.TIP_TYPE.TIP_NOT_ENOUGH_COIN, Tip());
		Assert.Equal(0, PlayerPrefs.GetInt("PanTao"));
		PlayerPrefs.SetInt("Coin", 20);
		UICamera.Click(basket);
		Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(1000, PlayerPrefs.GetInt("PanTao"));
	}

	[Fact]
	public void LoginBonusCountsDaysWithinAMonthPaysByDayAndStartsAgainInANewMonth()
	{
		MenuTests.Menu(null, "wait 0.2");
		LoginBonusCtrl bonus = Host.FindAny("UI Root/LoginBonusPanel").GetComponent<LoginBonusCtrl>();
		PlayerPrefs.SetInt("SeqLoginDays", 4);
		PlayerPrefs.SetString("LastLoginDay", "20260305");
		const string title = "UI Root/LoginBonusPanel/LoginBonus/Title/";
		// A later day of the same month counts one more (skipped days or not); the same day again does not.
		bonus.LoginDaysCtrl(2026, 3, 10, 31);
		Assert.Equal(5, PlayerPrefs.GetInt("SeqLoginDays"));
		Assert.Equal("5", Host.FindAny(title + "BonusTipTextUp/Num").GetComponent<UILabel>().text);
		Assert.Equal("22", Host.FindAny(title + "BonusTipTextDown/Num").GetComponent<UILabel>().text);
		PlayerPrefs.SetString("LastLoginDay", "20260310");
		bonus.LoginDaysCtrl(2026, 3, 10, 31);
		Assert.Equal(5, PlayerPrefs.GetInt("SeqLoginDays"));
		// A new month starts again at day 1 and clears the month's claims.
		PlayerPrefs.SetString("LastLoginDay", "20260228");
		PlayerPrefs.SetString("EveryDaybonus03", "20262");
		bonus.LoginDaysCtrl(2026, 3, 1, 31);
		Assert.Equal(1, PlayerPrefs.GetInt("SeqLoginDays"));
		// A claim mark holds the digits of the year and month it was made in, so a claim made with
		// 2026 and 3 below stores "20263". A new month resets every mark to "00".
		Assert.Equal("00", PlayerPrefs.GetString("EveryDaybonus03"));

		// Day n is column (n-1)/3, row (n-1)%3: peaches, coins, then the round's item.
		bonus.ShowLoginPanel(2026, 3, 10);
		PlayerPrefs.SetInt("SeqLoginDays", 7);
		// Day 7 is column 2, row 0: it pays 400 peaches and is marked under EveryDaybonus02, with
		// the row digit first. Day 8 (column 2, row 1) gives 20 coins. Days 3, 6 and 21 are row 2
		// of columns 0, 1 and 6, and each gives that column's item.
		bonus.GetTodayLoginPrize(2026, 3, 10);
		Assert.Equal(400, PlayerPrefs.GetInt("PanTao"));
		Assert.Equal("20263", PlayerPrefs.GetString("EveryDaybonus02"));
		PlayerPrefs.SetInt("SeqLoginDays", 8);
		bonus.GetTodayLoginPrize(2026, 3, 10);
		Assert.Equal(20, PlayerPrefs.GetInt("Coin"));
		PlayerPrefs.SetInt("SeqLoginDays", 3);
		bonus.GetTodayLoginPrize(2026, 3, 10);
		Assert.Equal(1, PlayerPrefs.GetInt("JinDouYun"));
		PlayerPrefs.SetInt("SeqLoginDays", 6);
		bonus.GetTodayLoginPrize(2026, 3, 10);
		Assert.Equal(1, PlayerPrefs.GetInt("PROP_TYPE_PROP_BAOHUZHAO"));
		PlayerPrefs.SetInt("SeqLoginDays", 21);
		bonus.GetTodayLoginPrize(2026, 3, 10);
		Assert.Equal(1, PlayerPrefs.GetInt("Role1"));

		// Only the month's days are shown: 29 in a leap February, 28 otherwise.
		const string grid = "UI Root/LoginBonusPanel/LoginBonus/GridPrize/Prize";
		bonus.ShowLoginPanel(2028, 2, 1);
		// In a leap February, day 29 (column 9, row 1) is shown, while day 30 (column 9, row 2)
		// and day 31 (column 10, row 0) are hidden. A 28-day February shows day 28 at
		// Prize9/EverydayBonus1 and hides day 29.
		Assert.True(Host.FindAny(grid + "9/EverydayBonus2").activeSelf);
		Assert.False(Host.FindAny(grid + "9/EverydayBonus3").activeSelf);
		Assert.False(Host.FindAny(grid + "10/EverydayBonus1").activeSelf);
		bonus.ShowLoginPanel(2027, 2, 1);
		Assert.False(Host.FindAny(grid + "9/EverydayBonus2").activeSelf);
		Assert.True(Host.FindAny(grid + "9/EverydayBonus1").activeSelf);
	}

	[Fact]
	public void LocalizationReadsTheCsvAndAnswersAMissingKeyWithTheKey()
	{
		try
		{
			// The table covers a quoted field holding a comma and doubled quotes, a blank line, a
			// literal backslash-n turned into a line break, and a quoted field spanning a real
			// newline. Row B has no English cell.
			Localization.LoadCSV(Encoding.UTF8.GetBytes("KEY,Chinese,English\r\nA,\"甲, \"\"乙\"\"\",a\r\n\r\nB,第一行\\n第二行\r\nC,\"多\n行\",c\r\n"));
			Localization.language = "Chinese";
			Assert.Equal("甲, \"乙\"", Localization.Get("A"));
			Assert.Equal("第一行\n第二行", Localization.Get("B"));
			Assert.Equal("多\n行", Localization.Get("C"));
			Assert.Equal("NO_SUCH_KEY", Localization.Get("NO_SUCH_KEY"));
			Localization.language = "English";
			Assert.Equal("a", Localization.Get("A"));
			// A row with no cell for the language gives an empty string, not the key.
			Assert.Equal("", Localization.Get("B"));
		}
		finally
		{
			// Restores the game's own table and language, so the checks below and later tests see
			// them.
			Localization.LoadCSV(Resources.Load("XiYouLocalization", typeof(TextAsset)) as TextAsset);
			Localization.language = "Chinese";
		}
		// The game's table: every dialog ends on its "#" line; the task texts keep the "#" the code replaces.
		foreach (string dialog in new[] { "Dialog_HuaGuoShan", "Dialog_LongGong", "Dialog_LongWang", "Dialog_Succ" })
		{
			string[] lines = Localization.Get(dialog).Split('|');
			Assert.True(lines.Length > 1 && lines[lines.Length - 1].Trim() == "#", dialog);
		}
		for (int i = 1; i <= 3; i++) Assert.Contains("#", Localization.Get("TASK_EVERYDAY_TASK_DISP_" + i));
		// Puzzles 1 to 33 each need a question and three answers, and achievements 0 to 20 each
		// need a text and a name.
		for (int i = 1; i <= 33; i++)
			foreach (string key in new[] { "PUZZLE_" + i, "ANSWER_" + i + "_1", "ANSWER_" + i + "_2", "ANSWER_" + i + "_3" })
				Assert.True(Localization.Exists(key), key);
		for (int i = 0; i <= 20; i++) Assert.True(Localization.Exists("TASK_ACHIEVEMENT_" + i) && Localization.Exists("TASK_ACHIEVEMENT_NAME_" + i), "achievement " + i);
	}

	[Fact]
	public void JsonNodeParsesLenientlyAndAMissingKeyEqualsNull()
	{
		// Keys and strings may be unquoted, an unquoted value may hold a space, and a quoted "20"
		// still reads as the number 20 through AsInt.
		JSONNode node = JSONNode.Parse("{responseCode:200, playLoad:[{userName:Wu Kong, awardNumber:\"20\"}, {userName:\"八戒\"}]}");
		Assert.Equal(200, node["responseCode"].AsInt);
		Assert.Equal(2, node["playLoad"].Count);
		Assert.Equal("Wu Kong", (string)node["playLoad"][0]["userName"]);
		Assert.Equal(20, node["playLoad"][0]["awardNumber"].AsInt);
		// A missing key compares equal to null, and indexing it again still does, so a chain of
		// lookups on absent data ends in one null check rather than throwing.
		Assert.True(node["errors"] == null);
		Assert.True(node["errors"][0] == null);
		Assert.False(node["playLoad"] == null);
		node["playLoad"].Add(JSONNode.Parse("{userName:沙僧}"));
		JSONNode first = node["playLoad"][0];
		// Swaps entries 0 and 2 through the indexer setter. Remove(2) then returns the node it
		// took out, which is the moved first entry.
		node["playLoad"][0] = node["playLoad"][2];
		node["playLoad"][2] = first;
		Assert.Equal("沙僧", node["playLoad"][0]["userName"].Value);
		Assert.Equal("Wu Kong", node["playLoad"].Remove(2)["userName"].Value);
		Assert.Equal(2, node["playLoad"].Count);
	}
}
