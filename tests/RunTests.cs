/*
 * Drives the Stage_1 run through the player's text commands and checks what the game shows and
 * saves. Start writes fresh prefs and loads the scene. Then continues the same loaded run, Until
 * steps frames in 0.1 s slices, and Number reads a label as an integer. Tests share static game
 * state, such as the road table, speed counters and screen size. Any test that changes that state
 * puts it back in a finally block, and the assembly-level setting that disables test
 * parallelization keeps tests from overlapping.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The run (Stage_1 scene), played through the player: one test a job of the run, then the rules they rest on.</summary>
public class RunTests
{
	/// <summary>
	/// Path prefixes of the main run panel and the bottom prop bar; the tests append child names to
	/// reach labels and buttons.
	/// </summary>
	const string Ui = "Runner_UI/Anchor/Ui_Main_Interface/";
	const string Bar = "Runner_UI/Anchor/Ui_Prop_Interface/ui_bottom/";
	/// <summary>Saved prefs of a player past the first play, with the monkey.</summary>
	const string Played = "\"FirstTimePlay\": \"FirstTimePlay\", \"Role0\": 1, \"Role0Level\": 1, \"MusicEnable\": 1, \"SoundEnable\": 1";

	/// <summary>Starts the player on Stage_1 with these saved prefs and runs the commands; the run stays loaded after.</summary>
	static string Start(string prefs, string commands)
	{
		// A new prefs file and device id for each start, so nothing saved by an earlier test leaks
		// into this run.
		Session.FreshPrefs("{" + prefs + "}");
		return Session.Play(commands, "Stage_1");
	}

	/// <summary>Goes on with the loaded run: the commands, with a frame after each, as the player runs them.</summary>
	static string Then(string commands)
	{
		// Console output is captured the same way Session.Play does, so the text a command prints
		// can be asserted. The old writer is restored in finally even when a command throws.
		TextWriter old = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			// Commands are split on "; ", so one command can never contain that sequence itself.
			// Each command is followed by exactly one frame of Host.FrameTime.
			foreach (string line in commands.Split("; "))
			{
				Player.Command(line);
				Host.Run(Host.FrameTime);
			}
		}
		finally
		{
			Console.SetOut(old);
		}
		return output.ToString();
	}

	/// <summary>Runs frames until the condition holds; false after the given seconds.</summary>
	static bool Until(Func<bool> done, float seconds)
	{
		// Checks before every 0.1 s step and once more at the end, so a condition that is already
		// true costs no frames. A limit of 12 gives at most 120 steps.
		for (float t = 0; t < seconds && !done(); t += 0.1f) Host.Run(0.1f);
		return done();
	}

	/// <summary>
	/// Throws if the label's text is not a plain integer, so callers only use it on number labels.
	/// </summary>
	static int Number(string label) { return int.Parse(Host.FindAny(label).GetComponent<UILabel>().text); }
	static Transform Hero { get { return Host.FindAny("Houzi").transform; } }

	/// <summary>Plays with the road table's row 3 (the first obstacle piece) made the given piece, to meet it early.</summary>
	static void WithRow3(int piece, Action play)
	{
		// mapPlacementInit is static and shared by every test; the finally below restores the cell
		// so later tests meet the normal first obstacle piece.
		float kept = RoadObjectManger.mapPlacementInit[3][0];
		RoadObjectManger.mapPlacementInit[3][0] = piece;
		try { play(); }
		finally { RoadObjectManger.mapPlacementInit[3][0] = kept; }
	}

	[Fact]
	public void IntroShowsTheSavedHeroAndPetAndTheGuideRunsOnlyOnTheFirstPlay()
	{
		const string D = "Dialog_Scene1/Anchor/Dialog_HuaGuoShan/";
		// Saved role 1 and pet 5 come back, as the assertions show, as Baigujing with Tuzi
		// parented to it; the monkey and the other pet stay inactive. Each click advances the
		// guide's dialog.
		string first = Start("\"Role1\": 1, \"Role1Level\": 1, \"CurrentBattleRole\": 1, \"CurrentBattlePet\": 5",
			"wait 2.3; active Roles/Baigujing; active Roles/Houzi; active Pets/Tuzi; active Pets/Zihuli; active GameStart/Start_Camera; "
			+ "text " + D + "dialog_first/txt_dialog; click " + D + "; text " + D + "dialog_second/txt_dialog; click " + D + "; click " + D + "; "
			+ "text " + D + "dialog_second/txt_dialog; text " + Ui + "ui_first/ui_bak/txt_distance; click " + D + "; wait 1.5; prefs FirstTimePlay");
		// While the guide runs, the distance label does not exist yet. After the last click and
		// 1.5 s, the first-play flag is saved.
		Assert.Contains("true\nfalse\ntrue\nfalse\nfalse\n小的们，俺老孙回来了！\n大王！妖怪占了花果山，快救救我们！\n大王小心，路上到处是机关！\n"
			+ "error: no object at '" + Ui + "ui_first/ui_bak/txt_distance'\nFirstTimePlay\n", first);
		// After the guide the run counts distance.
		Assert.True(Number(Ui + "ui_first/ui_bak/txt_distance") > 0);
		Assert.Equal("Baigujing", Host.FindAny("Tuzi").transform.parent.name);

		// On a wider screen than the game's 640x1136, the cameras show it centred between bars.
		Screen.width = 768;
		// Screen aspect 768/1024 = 0.75 against the game's 640/1136 ≈ 0.563. The camera keeps
		// 0.563/0.75 ≈ 0.751 of the width and centres it at x = (1 − 0.751)/2 ≈ 0.124.
		Screen.height = 1024;
		string later;
		// Same prefs file as the first play, so the saved first-play flag skips the guide: the
		// dialog never appears.
		try { later = Session.Play("wait 2.5; active Dialog_Scene1/Anchor/Dialog_HuaGuoShan", "Stage_1"); }
		finally { Screen.width = 640; Screen.height = 1136; }
		Assert.Contains("error: no object at 'Dialog_Scene1/Anchor/Dialog_HuaGuoShan'", later);
		Assert.True(Number(Ui + "ui_first/ui_bak/txt_distance") > 0);
		Rect rect = GameObject.Find("UI Camera").GetComponent<Camera>().rect;
		Assert.Equal(0.124f, rect.x, 3);
		Assert.Equal(0.751f, rect.width, 3);
	}

	[Fact]
	public void RunningLaysRoadsAndObstaclesAheadAndCountsDistanceAndScoreFasterWithTime()
	{
		// After 6 s the pieces ahead, an obstacle and an award are already spawned.
		string output = Start(Played, "wait 6; active map1_obstacle(Clone); active Rock1_Mix(Clone)1; active Award_10(Clone); text " + Ui + "ui_first/ui_bak/txt_distance");
		Assert.StartsWith("true\ntrue\ntrue\n", output);
		SWS.splineMove walker = GameObject.Find("PathRunner").GetComponent<SWS.splineMove>();
		Assert.Equal(Hero.parent, walker.transform);
		float z = walker.transform.position.z;
		int distance = Number(Ui + "ui_first/ui_bak/txt_distance");
		// Score equals distance at this point because nothing has been picked up yet.
		Assert.InRange(distance, 60, 130);
		Assert.Equal(distance, Number(Ui + "ui_first/txt_integral"));
		// The hero rides as a child of the spline walker, so its speed is the run's speed.
		Assert.Equal(ArenaConstant.INIT_SPEED, walker.speed);

		// A level of speed is TIME_ACC seconds of running: the next road piece after that runs one faster.
		RunnerBehaviour.pauseTime -= ArenaConstant.TIME_ACC;
		// Shifting pauseTime back by one level makes the next road piece count as past TIME_ACC.
		// The speed then rises by exactly one and accCount reaches 2.
		Then("wait 2.2");
		Assert.Equal(ArenaConstant.INIT_SPEED + 1, walker.speed);
		Assert.Equal(2, RunnerBehaviour.accCount);
		Assert.True(walker.transform.position.z > z + 40);
		Assert.True(Number(Ui + "ui_first/ui_bak/txt_distance") > distance + 40);
	}

	[Fact]
	public void SteeringKeepsToTheThreeLanesAndJumpsAndRollsFromRun()
	{
		Start(Played, "wait 3.5");
		// Returns the hero's lane offset 0.3 s after the keys. Lanes are −1, 0 and 1, and a move
		// past an edge lane leaves it where it is.
		Func<string, float> x = keys => { Then(keys + "; wait 0.3"); return Hero.localPosition.x; };
		Assert.Equal(-1f, x("key LeftArrow"), 3);
		Assert.Equal(-1f, x("key LeftArrow"), 3);
		Assert.Equal(0f, x("swipe right"), 3);
		Assert.Equal(1f, x("key RightArrow"), 3);
		Assert.Equal(1f, x("swipe right"), 3);

		// Jump and roll are only asked for from the run state. The forced "state Houzi Jump" and
		// "state Houzi Roll" show the same input is ignored mid-move.
		Then("key UpArrow");
		Assert.True(RunnerBehaviour.animator.GetBool("jump"));
		Then("state Houzi Jump; key UpArrow");
		Assert.False(RunnerBehaviour.animator.GetBool("jump"));
		Then("state Houzi Run; swipe down; wait 0.2");
		Assert.True(RunnerBehaviour.animator.GetBool("roll"));
		Then("state Houzi Roll");
		Assert.False(RunnerBehaviour.animator.GetBool("roll"));
	}

	[Fact]
	public void PickupsRaiseTheirCountsAndARoadPropsBuffEndsWithItsCountdown()
	{
		const string Peaches = Ui + "ui_first/ui_bak/txt_peach", Cards = "Runner_UI/Anchor/Ui_Card_Interface(Clone)/uigrid/bileika/txt";
		// The printed order is: peach count, coin popup, chest popup (a random peach amount),
		// peach total, furnace buff seconds, card count, card name, and cards left after a thunder
		// stopper.
		string output = Start(Played, "wait 3; trigger Houzi Award Peach; text " + Peaches + "; trigger Houzi Award Coin; "
			+ "text Runner_UI/Anchor/Ui_item_coin(Clone)/grid/txt; trigger Houzi Award Chest; text Runner_UI/Anchor/Ui_item_peach(Clone)/grid/txt; text " + Peaches + "; trigger Houzi Prop Prop_5; text " + Ui + "ui_buff/5/txt_num; "
			+ "trigger Houzi Card bileika; trigger Houzi Card bileika; wait 1; text " + Cards + "; trigger Houzi Stopper Effect_Prop_Thunder_01_Mix(Clone)9; text " + Cards);
		string[] lines = output.Split('\n');
		// The chest amount is random, so it is read from the third printed line and the later
		// totals are built from it.
		int chest = int.Parse(lines[2]);
		Assert.InRange(chest, 1, 50);
		// The thunder stopper spends one of the two lightning cards (2 → 1) instead of failing the
		// run.
		Assert.Equal("1\n1\n" + chest + "\n" + (1 + chest) + "\n8\n2\n避雷卡\n1\n", output);
		Assert.False(RunnerBehaviour.animator.GetBool("fail"));
		// The furnace doubles each peach while its buff lasts.
		Then("trigger Houzi Award Peach");
		// One peach under the furnace adds 2, so 1 + chest becomes 1 + chest + 2.
		Assert.Equal(1 + chest + 2, Number(Peaches));
		Assert.InRange(Number(Ui + "ui_buff/5/txt_num"), 6, 7);
		// After 7.3 s the 8 s buff has run out, so its icon and prop are gone and a peach adds
		// only 1.
		output = Then("wait 7.3; active " + Ui + "ui_buff/5; active Houzi/PlayerProp/Prop_5; trigger Houzi Award Peach");
		Assert.Equal("error: no object at '" + Ui + "ui_buff/5'\nerror: no object at 'Houzi/PlayerProp/Prop_5'\n", output);
		Assert.Equal(1 + chest + 3, Number(Peaches));
	}

	[Fact]
	public void AStopperEndsTheRunUnlessAShieldTakesItAndTheReviveOfferCostsMoreEachTime()
	{
		// With a task count of 59, finishing this run completes the 60-run task.
		string output = Start(Played + ", \"TaskCompletionNum_2017\": 59", "wait 3; trigger Houzi Prop Prop_2; active Houzi/PlayerProp/Prop_2; trigger Houzi Stopper Rock1_Mix(Clone)1; "
			+ "wait 0.2; active Houzi/PlayerProp/Prop_2; trigger Houzi LowStopper Rock1_Mix(Clone)2");
		// The shield prop is active after pickup and is used up by the first stopper. The second,
		// low stopper then ends the run.
		Assert.Equal("true\nerror: no object at 'Houzi/PlayerProp/Prop_2'\n", output);
		Assert.True(RunnerBehaviour.isStop);
		// The offer is not shown yet 0.7 s after the fail state. By 1 s it shows the first price.
		output = Then("state Houzi Fail; wait 0.7; active " + Ui + "ui_fourth; wait 0.3; text " + Ui + "ui_fourth/ui_bak/txt_info");
		Assert.Equal("false\n32金币\n", output);

		// The price goes up each revive (RunnerBehaviour.reviveTime) and stays at the last; so does the billing item.
		RunnerBehaviour.reviveTime = 7;
		// With reviveTime set to 7, the offer shows the higher price, and the revive button asks
		// for the matching billing item.
		output = Then("state Houzi Run; state Houzi Fail; wait 1; text " + Ui + "ui_fourth/ui_bak/txt_info; click " + Ui + "ui_fourth/ui_btn/btn_fuhuo");
		Assert.Contains("160金币\n", output);
		Assert.Contains("billing 007", output);
		// Unpaid, the run ends; with no server the finished task stays marked for the next submit.
		Assert.EndsWith("Y\n", Then("wait 3.5; prefs IfTaskUpdate"));
	}

	[Fact]
	public void PauseStopsTheRunAndContinueCountsDownWhileSoundCanBeSwitchedAndBackLeavesForTheMenu()
	{
		// Panel paths of the pause screen.
		const string Pause = Ui + "ui_third/";
		// The sound button saves MusicEnable as 0 and mutes the UI Camera's audio source.
		string output = Start(Played, "wait 3; click " + Ui + "ui_first/btn_pause; active " + Pause + "btn_yinxiao_on; click " + Pause + "btn_yinxiao_on; prefs MusicEnable");
		Assert.Equal("true\n0\n", output);
		Assert.True(GameObject.Find("UI Camera").GetComponent<AudioSource>().mute);
		int distance = Number(Ui + "ui_first/ui_bak/txt_distance");
		// The off button saves 1 again. Continue hides the pause panel and starts a countdown that
		// reads 3, then 2 after 1.1 s. The distance does not move while paused or counting down.
		output = Then("wait 0.5; click " + Pause + "btn_yinxiao_off; prefs MusicEnable; click " + Pause + "btn_continue; active " + Pause + "; text " + Ui + "ui_time/txt_time; wait 1.1; text " + Ui + "ui_time/txt_time");
		Assert.Equal("1\nfalse\n3\n2\n", output);
		Assert.Equal(distance, Number(Ui + "ui_first/ui_bak/txt_distance"));
		// Once the countdown ends, its label is hidden and the run counts distance again.
		output = Then("wait 2.2; active " + Ui + "ui_time; wait 0.5");
		Assert.Equal("false\n", output);
		Assert.True(Number(Ui + "ui_first/ui_bak/txt_distance") > distance);
		// Cancel closes the confirm tip and stays in the run. Confirm leaves for the GameUI scene.
		output = Then("click " + Ui + "ui_first/btn_pause; click " + Pause + "btn_back; click " + Pause + "ui_tip/btn_tip_cancel; active " + Pause + "ui_tip; "
			+ "click " + Pause + "btn_back; click " + Pause + "ui_tip/btn_tip_comfirm; wait 0.5; scene");
		Assert.StartsWith("false\n", output);
		Assert.EndsWith("GameUI\n", output);
	}

	[Fact]
	public void TheCloudFliesOnAChargeOrCoinsAndWithoutThemTheUnpaidPurchaseLeavesTheRunGoing()
	{
		const string Cloud = Ui + "ui_fifth/btn_jindouyun";
		// The cloud costs 30 coins, but only 10 are saved. The unpaid purchase keeps its panel
		// open and leaves timeScale at 1, so the run goes on.
		string output = Start(Played + ", \"Coin\": 10", "wait 5.5; text " + Cloud + "/txt_num; click " + Cloud + "; wait 0.2; active " + Ui + "ui_fifth");
		Assert.Contains("30金币\n", output);
		Assert.Contains("not charged", output);
		Assert.EndsWith("true\n", output);
		Assert.Equal(1f, Time.timeScale);
		// With 35 coins, the next click pays 30 and leaves 5. The cloud prop runs 8 s and the
		// runner flies at speed 30.
		DataReadWrite.GetSingleton().SaveCoin(35);
		output = Then("click " + Cloud + "; prefs Coin; active " + Ui + "ui_fifth; text " + Ui + "ui_buff/1/txt_num; active Houzi/PlayerProp/Prop_1");
		Assert.Equal("5\nfalse\n8\ntrue\n", output);
		Assert.True(RunnerBehaviour.animator.GetBool("fly"));
		Assert.Equal(30f, GameObject.Find("PathRunner").GetComponent<SWS.splineMove>().speed);

		// A saved cloud charge is spent first: the charge drops from 1 to 0 and the 100 coins
		// stay.
		output = Start(Played + ", \"Coin\": 100, \"JinDouYun\": 1", "wait 3; click " + Cloud + "; prefs JinDouYun; prefs Coin");
		Assert.Equal("0\n100\n", output);
		Assert.True(RunnerBehaviour.animator.GetBool("fly"));
	}

	[Fact]
	public void ABossFightsUntilItsDeathGivesExperienceCountsTheKillAndTheRoadGoesOn()
	{
		// Row 3 set to piece 26 meets a boss on the first obstacle piece. The boss kind varies, so
		// the test handles both.
		WithRow3(26, () =>
		{
			// Saved props give two shields and one each of the other two magic items. The starting
			// experience of 150 sits below level 1's 300.
			Start(Played + ", \"CurrentBattlePet\": 5, \"Exp_0\": 150, \"PROP_TYPE_PROP_BAOHUZHAO\": 2, \"PROP_TYPE_PROP_DINGSHENFU\": 1, \"PROP_TYPE_PROP_JINGGANGZHUO\": 1", "wait 2");
			Assert.True(Until(() => RunnerBehaviour.ifBattling, 12));
			Langren boss = GameObject.FindWithTag("Enemy").GetComponent<Langren>();
			string b = boss.gameObject.name, bars = Ui + "ui_second/boss_hp_pro_";
			Func<float> bar0 = () => Host.FindAny(bars + "0").GetComponent<UISlider>().value;
			Func<float> hp = () => Host.FindAny(Ui + "ui_first/hp_pro").GetComponent<UISlider>().value;
			// The output lists the boss name, then the visibility of the second bar band, the
			// shield count and the player's attack effect, and finally the second band after the
			// hit.
			string output = Then("text " + Ui + "ui_second/txt_bossname; active " + bars + "1; text " + Bar + "btn_baohuzhao/txt_num; state " + b + " NormalAttack; "
				+ "event " + b + " Attack; event Houzi Attack; active playerAttack1; trigger " + b + " Untagged hit; active " + bars + "1");
			Assert.Equal((boss is Xiabing ? "一级虾兵" : "一级狼妖") + "\ntrue\n2\ntrue\nfalse\n", output);
			// The boss's attack is either a sweep or a frostbolt, depending on its kind.
			Assert.True(boss.GetComponent<Animator>().GetBool("sweep") || Host.FindAny("Frostbolt1(Clone)") != null);
			// The health bar is five bands of a fifth of 5 * 200: a hit of 20 leaves 180, 0.9 of the first band.
			Assert.Equal(0.9f, bar0(), 3);
			// The pet's hit takes 10 more from the band (180 → 170 of 200, 0.85). The boss's hit
			// leaves the player at 0.9.
			Then("state Tuzi Attack; event Tuzi Attack; trigger " + b + " PetAttack; trigger Houzi Attack");
			Assert.Equal(0.85f, bar0(), 3);
			Assert.Equal(0.9f, hp(), 3);

			// The shield takes the boss's hits; a second one restarts its 5 seconds.
			output = Then("click " + Bar + "btn_baohuzhao; active Houzi/shield; text " + Bar + "btn_baohuzhao/txt_num; trigger Houzi Attack; wait 3; click " + Bar + "btn_baohuzhao; wait 2.5");
			Assert.Equal("true\n1\n", output);
			Assert.Equal(0.9f, hp(), 3);
			Assert.True(RunnerBehaviour.propList.ContainsKey(ArenaConstant.MAGIC_PREFIX + 1001));
			// The two magic items together take 100 from the band (170 → 70, 0.35). The freeze one
			// disables the boss's animator.
			Then("click " + Bar + "btn_jinggangzhuo; trigger " + b + " Untagged MAGIC_1003; click " + Bar + "btn_dingshenfu; trigger " + b + " Untagged MAGIC_1002");
			Assert.Equal(0.35f, bar0(), 3);
			Assert.False(boss.GetComponent<Animator>().enabled);

			// Four hits of 20 take the remaining 70 and end the fight. The boss panel and the prop
			// bar close, experience and role level are saved, and a level-up tip shows.
			output = Then("trigger " + b + " Untagged hit; trigger " + b + " Untagged hit; trigger " + b + " Untagged hit; trigger " + b + " Untagged hit; "
				+ "active " + Ui + "ui_second; prefs Exp_0; prefs Role0Level; text Runner_UI/Anchor/Ui_Message_Interface(Clone)/ui_bottom/txt_info; active Runner_UI/Anchor/Ui_Prop_Interface");
			// The experience is the boss's health when the fight began; 350 passes level 1's 300.
			Assert.Equal("false\n350\n2\n恭喜！角色升到2级\nerror: no object at 'Runner_UI/Anchor/Ui_Prop_Interface'\n", output);
			Assert.False(RunnerBehaviour.ifbattle);
			// After the fight the road table returns to the normal one, and its cursor has moved
			// past row 3 to 4.
			Assert.Same(RoadObjectManger.mapPlacementInit, RoadObjectManger.mapPlacement);
			Assert.Equal(4, RoadObjectManger.mapPlacementCusor[0]);

			// The other kind of boss, met the same way: each kind counts under its own type; a level-2 hit takes 24.
			Transform runner = GameObject.Find("PathRunner").transform;
			// The other boss kind is spawned 20 units ahead of the runner.
			Langren next = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load(boss is Xiabing ? "Prefab/Langren" : "Prefab/Xiabing"),
				runner.position + runner.forward * 20, runner.rotation)).GetComponent<Langren>();
			Assert.True(Until(() => RunnerBehaviour.ifBattling, 3));
			Then("trigger " + next.gameObject.name + " Untagged hit");
			// A level-2 hit takes 24 from a 200 band: 176/200 = 0.88.
			Assert.Equal(0.88f, bar0(), 3);
			for (int i = 0; i < 8; i++) Then("trigger " + next.gameObject.name + " Untagged hit");
			Assert.False(RunnerBehaviour.ifBattling);
			// Type 0 has no kills, and each of the two bosses counts one kill under its own type.
			Assert.Equal(new[] { 0, 1, 1 }, new[] { RunnerBehaviour.killMonsterNumPerType[0], RunnerBehaviour.killMonsterNumPerType[1], RunnerBehaviour.killMonsterNumPerType[2] });
		});
	}

	[Fact]
	public void FushenThrowsAwardsUntilHitAndTheVineRockAndThunderRunWhenMet()
	{
		// Row 3 set to piece 28 meets Fushen early.
		WithRow3(28, () =>
		{
			Start(Played, "wait 2");
			// Waits until Fushen is spawned and parented to the runner, so it travels along with
			// the run.
			Assert.True(Until(() => Host.FindAny("Fushen(Clone)") != null && Host.FindAny("PathRunner/Fushen(Clone)") != null, 12));
			Then("wait 1.1; event Fushen(Clone) ThrowAward; wait 1.7");
			int thrown = 0;
			// Awards are random, so the test only requires at least one of the possible throws to
			// be present.
			foreach (string award in new[] { "map1_1_025", "Coin", "Chest", "stone_medium_03", "bihuoka", "bileika", "bijianka" })
				if (Host.FindAny(award) != null) thrown++;
			Assert.True(thrown > 0);
			// A stone hit stops Fushen. Later throw events do nothing, and the road table and
			// cursor return to normal.
			Then("trigger Houzi Stone; event Fushen(Clone) ThrowAward");
			Assert.Same(RoadObjectManger.mapPlacementInit, RoadObjectManger.mapPlacement);
			Assert.Equal(4, RoadObjectManger.mapPlacementCusor[0]);

			Transform runner = GameObject.Find("PathRunner").transform;
			GameObject rock = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Obstacle/Prefab/RollRock_Mix"), runner.position + runner.forward * 30, runner.rotation);
			GameObject thunder = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Obstacle/Prefab/Effect_Prop_Thunder_01_Mix"), runner.position + runner.forward * 20, runner.rotation);
			Vector3 at = rock.transform.position;
			// The vine sets the climb value to 2. Meeting them starts the thunder emitter and sets
			// the rolling rock moving toward the runner.
			Then("trigger Houzi Vine; trigger Timbo Player; wait 0.5");
			Assert.Equal(2, RunnerBehaviour.animator.GetInteger("climb"));
			Assert.True(thunder.transform.Find("Thunder_Emitter_01").gameObject.activeSelf);
			Assert.True(rock.transform.position.z < at.z - 3);
			// Met by the runner, the run ends and the rock stops.
			Then("trigger Houzi Stopper RollRock_Mix(Clone); trigger RollRock_Mix(Clone) Player");
			at = rock.transform.position;
			Then("wait 0.3");
			Assert.Equal(at, rock.transform.position);
			// Fushen is removed within about 2.3 s after the run ends.
			Assert.Contains("error: no object at 'Fushen(Clone)'", Then("wait 2.3; active Fushen(Clone)"));
		});
	}

	[Fact]
	public void GameOverShowsTheResultSavesTheRunAndPostsItAfterARevivePaidInCoinsAndAnUnpaidOne()
	{
		using (GameServer server = Session.Server())
		{
			const string Result = "Runner_UI/Anchor/Ui_Account_Interface(Clone)/", Tip = "Runner_UI/Anchor/Ui_Message_Interface(Clone)/ui_bottom/txt_info";
			// These prefs have no saved role, so the run starts from the Loading scene and enters
			// through the GameStart message. The 32 coins pay exactly one first revive.
			Session.FreshPrefs("{\"Coin\": 32, \"FirstTimePlay\": \"FirstTimePlay\", \"TaskCompletionNum_2017\": 59}");
			string output = Session.Play("wait 6; send UI Root GameStart; wait 3.5; trigger Houzi Award Peach; trigger Houzi Award Coin; trigger Houzi Stopper Rock1_Mix(Clone)1; "
				+ "state Houzi Fail; wait 1; text " + Ui + "ui_fourth/ui_bak/txt_info; click " + Ui + "ui_fourth/ui_btn/btn_fuhuo; prefs Coin; wait 3.2; state Houzi Run; wait 0.5");
			// The first revive is paid in coins, 32 → 0, and the run resumes.
			Assert.EndsWith("32金币\n0\n", output);
			Assert.False(RunnerBehaviour.isStop);
			// The second offer costs 48, more than the coins left. It falls back to billing, and
			// unpaid, the run ends on the result screen.
			output = Then("trigger Houzi Stopper Rock1_Mix(Clone)2; state Houzi Fail; wait 1; text " + Ui + "ui_fourth/ui_bak/txt_info; click " + Ui + "ui_fourth/ui_btn/btn_fuhuo; wait 3.5");
			Assert.Contains("48金币\n", output);
			Assert.Contains("billing 004", output);
			int score = Number(Result + "txt_score"), distance = Number(Result + "uigrid/ui_1distance/txt_num");
			// Score is one more than distance after the pickups on this run.
			Assert.True(distance > 0 && score == distance + 1);
			output = Then("active " + Result + "ui_pojilu; text " + Result + "uigrid/ui_4peach/txt_num; text " + Tip + "; prefs BestScore; prefs FarestDistance; prefs PanTao; prefs Coin; prefs TaskCompletionNum_2017");
			// The result shows a new record and one peach, completes the 60-run task with its tip,
			// and saves best score, farthest distance, one peach and one coin.
			Assert.Equal("true\n1\n恭喜您完成累计进行60局游戏任务\n" + score + "\n" + distance + "\n1\n1\n60\n", output);
			// The local server receives the high score, and the task flag flips to N once the post
			// has gone through.
			Assert.True(Until(() => ("" + server.GetPlayer(Environment.GetEnvironmentVariable("DEVICE_ID"))["highScore"]) == "" + score, 3));
			Assert.True(Until(() => PlayerPrefs.GetString("IfTaskUpdate") == "N", 3));
			Assert.Equal("Stage_1\n", Then("click " + Result + "btn_account_again; wait 0.2; scene"));
		}
	}

	// ---- rules ----

	[Fact]
	public void AfterAReviveTheShortGuardGivesWayToAGiantFormPickedUpWhichTakesTheNextStopper()
	{
		// A revive paid with the saved 32 coins leaves a short guard prop (Prop_3) in effect.
		Start(Played + ", \"Coin\": 32", "wait 3; trigger Houzi Stopper Rock1_Mix(Clone)1; state Houzi Fail; wait 1; click " + Ui + "ui_fourth/ui_btn/btn_fuhuo; wait 3.1; state Houzi Run");
		Assert.False(RunnerBehaviour.isStop);
		Assert.True(RunnerBehaviour.propList.ContainsKey("Prop_3"));
		Then("trigger Houzi Prop Prop_3; wait 1.5; trigger Houzi Stopper Rock1_Mix(Clone)2");
		Assert.False(RunnerBehaviour.isStop);
		// Picking up Prop_3 grows the hero to 1.5 scale, and the next stopper no longer ends the
		// run.
		Assert.Equal(1.5f, Hero.localScale.x, 3);
	}

	[Fact]
	public void PeachesFlyToTheRunnerOnlyWhileTheGourdIsWorn()
	{
		Start(Played, "wait 3");
		Transform bip = Hero.Find("Bip01");
		// A copy of a peach award is placed 6 units ahead of the hero's body.
		GameObject peaches = (GameObject)UnityEngine.Object.Instantiate(GameObject.Find("Awards/Award_5"), bip.position + Hero.forward * 6, Hero.rotation);
		Transform peach = peaches.transform.GetChild(0);
		Vector3 at = peach.position;
		Then("trigger Houzi Prop Prop_2; wait 0.1");
		// The shield prop leaves the peach in place. The gourd prop (Prop_4) pulls it toward the
		// runner.
		Assert.Equal(at, peach.position);
		Then("trigger Houzi Prop Prop_4; wait 0.1");
		Assert.NotEqual(at, peach.position);
	}
}
