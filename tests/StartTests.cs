/*
 * Checks starting and saving with no server: run results added to saved totals, the menu reached
 * offline, and prefs kept between starts.
 */
using System;
using System.Collections;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void RunResultSavesBestScoreCoinsAndPeaches()
	{
		Session.FreshPrefs("{\"Coin\": 10, \"PanTao\": 5, \"BestScore\": 100}");
		DataReadWrite data = Session.Data();
		// 10 + 20 gives 30 coins, 5 + 7 gives 12 peaches, and 450 beats the saved best of 100.
		DataLogic.SaveRunResult(7, 300, 0, 0, 450, 20);
		Assert.Equal(450, data.GetHighScore());
		Assert.Equal(30, data.GetCoin());
		Assert.Equal(12, data.GetPanTao());
		DataLogic.SaveRunResult(1, 10, 0, 0, 50, 1);
		// A lower score of 50 leaves the best at 450.
		Assert.Equal(450, data.GetHighScore());
	}

	[Fact]
	public void NoServerStillReachesTheMenuWithSavedCoins()
	{
		Session.FreshPrefs("{\"Coin\": 250}");
		string output = Session.Play("wait 6; scene; text MoneyTipR/Score; bogus; text No/Such/Object");
		Assert.Contains("GameUI\n250\n", output);
		Assert.Contains("error: unknown command 'bogus'", output);
		Assert.Contains("error: no object at 'No/Such/Object'", output);
	}

	[Fact]
	public void SecondStartSeesWhatTheFirstSaved()
	{
		Session.FreshPrefs();
		Session.Play("wait 6; quit");
		string output = Session.Play("prefs Coin; prefs MusicVolum; quit");
		// Values saved by the first start are read back by the second.
		Assert.DoesNotContain("(none)", output);
	}
}
