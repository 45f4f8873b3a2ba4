/*
 * Plays starts against a local GameServer to test registering, syncing coins, resending failed
 * calls and the new-version notice. SetServerCoins changes a player's record from outside by
 * logging in over HTTP and posting an update with the returned cookie. The last test feeds login
 * and sync replies straight into WebDataProcessor, with no server and no scene.
 */
using System;
using System.Net.Http;
using System.Text;
using SimpleJSON;
using UnityEngine;
using Xunit;

public class ServerJobTests
{
	[Fact]
	public void NewDeviceRegistersLogsInAndShowsItsRank()
	{
		using (GameServer server = Session.Server())
		{
			Session.FreshPrefs();
			string output = Session.Play("wait 6; scene; text Rank/Number; prefs PlayerId; prefs USER_NAME; prefs CurServerDay");
			// A new device gets player id 1001 with its default name, rank 1, and today's date
			// from the local server.
			Assert.Contains("GameUI\n1\n1001\nplayer1001\n" + DateTime.Now.ToString("yyyyMMdd") + "\n", output);
			Assert.NotNull(HttpService.cookie);
			Assert.NotNull(server.GetPlayer(SystemInfo.deviceUniqueIdentifier));
		}
	}

	[Fact]
	public void UnsyncedStartTakesTheServersRecordOnce()
	{
		using (GameServer server = Session.Server())
		{
			Session.FreshPrefs();
			Session.Play("wait 6");
			SetServerCoins(server, 500);
			PlayerPrefs.SetString("SYN_SERVER_FLAG", "N");
			// The N flag makes the next start copy the server's 500 coins and set the flag to Y.
			Assert.Contains("500\nY\n", Session.Play("wait 6; text MoneyTipR/Score; prefs SYN_SERVER_FLAG"));
			SetServerCoins(server, 900);
			// With the flag now Y, a later start keeps the local 500 even though the server holds
			// 900.
			Assert.Contains("500\n", Session.Play("wait 6; text MoneyTipR/Score"));
		}
	}

	static void SetServerCoins(GameServer server, int coins)
	{
		using (HttpClient http = new HttpClient())
		{
			string game = server.Url + "/services/game";
			// Logging in by device id returns the session cookie, which the update post needs to
			// be accepted.
			HttpResponseMessage login = http.GetAsync(game + "/login/" + SystemInfo.deviceUniqueIdentifier).Result;
			HttpRequestMessage post = new HttpRequestMessage(HttpMethod.Post, game + "/updateplayer");
			post.Headers.Add("Cookie", string.Join(";", login.Headers.GetValues("Set-Cookie")));
			post.Content = new StringContent("{\"coin\":" + coins + "}", Encoding.UTF8);
			Assert.Contains("200", http.SendAsync(post).Result.Content.ReadAsStringAsync().Result);
		}
	}

	[Fact]
	public void FailedCallsAreResentAtStart()
	{
		using (GameServer server = Session.Server())
		{
			Session.FreshPrefs("{\"Role1\": 1, \"FAIL_HTTP_ACTIVE_ROLE_1\": 1, \"FAIL_HTTP_UPGRADE_PROP_2\": 1}");
			// Each saved failed call is sent again at start, and its flag is set to −1 once done.
			Assert.Contains("-1\n-1\n", Session.Play("wait 6; prefs FAIL_HTTP_ACTIVE_ROLE_1; prefs FAIL_HTTP_UPGRADE_PROP_2"));
			var player = server.GetPlayer(SystemInfo.deviceUniqueIdentifier);
			Assert.Equal(1, (int)player["roles"]["1"]["active"]);
			Assert.NotNull(player["properties"]["2"]);
		}
	}

	[Fact]
	public void NewVersionNoticeDownloadsOrGoesOn()
	{
		using (GameServer server = Session.Server())
		{
			// Naming an update file makes the server offer a new version at start.
			server.UpdateFile = "game-2.apk";
			Session.FreshPrefs();
			string yes = Session.Play("wait 5; active TipBg; click TipBg/YesBtn; wait 1; scene");
			Assert.Contains("true\n", yes);
			// Yes opens the download link for the named file and quits. Cancel goes on to the
			// menu.
			Assert.Contains("OpenURL: " + server.Url + "/downloadservlet?filename=game-2.apk", yes);
			Assert.Contains("Application.Quit", yes);
			Assert.Contains("GameUI\n", Session.Play("wait 5; click TipBg/CancelBtn; wait 3; scene"));
		}
	}

	[Fact]
	public void LoginAndSyncRepliesAreStored()
	{
		Session.FreshPrefs("{\"Coin\": 70}");
		DataReadWrite data = Session.Data();
		WebDataProcessor.ProcessLogin(JSONNode.Parse("{responseCode:200,playLoad:{playerId:77,userName:Wu Kong,serverDate:20150301,ranking:4}}"));
		Assert.Equal("77", data.GetPlayerId());
		Assert.Equal("Wu Kong", PlayerPrefs.GetString("USER_NAME"));
		Assert.Equal("20150301", PlayerPrefs.GetString("CurServerDay"));
		Assert.Equal(4, PlayerPrefs.GetInt("PLAYER_RANKING"));
		// A non-200 reply changes nothing: the saved 70 coins stay.
		WebDataProcessor.downloadDataFromServer(JSONNode.Parse("{\"responseCode\":404}"));
		Assert.Equal(70, data.GetCoin());
		// A 200 reply overwrites the saved coins and high score and marks the data as synced (Y).
		WebDataProcessor.downloadDataFromServer(JSONNode.Parse("{\"responseCode\":200,\"playLoad\":{\"coin\":5,\"peach\":6,\"highScore\":700,\"highScoreRole\":2,\"currentStage\":2,\"fastestDistance\":900}}"));
		Assert.Equal(5, data.GetCoin());
		Assert.Equal(700, data.GetHighScore());
		Assert.Equal("Y", data.GetSynServerFlag());
	}
}
