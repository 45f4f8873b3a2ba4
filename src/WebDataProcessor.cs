/*
 * Copies fields from a server reply's playLoad object into DataReadWrite, one method for login
 * data and one for the player record. Only the record download checks responseCode, and it sets
 * the server-sync flag to Y only after every value has been stored.
 */
using SimpleJSON;

public static class WebDataProcessor
{
	public static void ProcessLogin(JSONNode resultData)
	{
		JSONNode data = resultData[WebConstant.playLoad];
		DataReadWrite drw = DataReadWrite.GetSingleton();
		drw.SavePlayerId(data[WebConstant.playerId].Value);
		drw.SaveUserName(data[WebConstant.userName].Value);
		int day = data[WebConstant.serverDate].AsInt;
		// serverDate packs year, month and day into one integer: 12345678 splits into 1234, 56 and
		// 78.
		drw.SaveCurServerDay(day / 10000, day / 100 % 100, day % 100);
		drw.SaveRanking(data[WebConstant.ranking].AsInt);
	}

	public static void downloadDataFromServer(JSONNode resultData)
	{
		if (resultData[WebConstant.responseCode].AsInt != 200)
			return;
		JSONNode data = resultData[WebConstant.playLoad];
		DataReadWrite drw = DataReadWrite.GetSingleton();
		drw.SaveCoin(data[WebConstant.coin].AsInt);
		drw.SavePanTao(data[WebConstant.peach].AsInt);
		drw.SaveHighScore(data[WebConstant.highScore].AsInt);
		drw.SaveHighScoreRole(data[WebConstant.highScoreRole].AsInt);
		drw.SaveCurrentStage(data[WebConstant.currentStage].AsInt);
		drw.SaveFarestDistance(data[WebConstant.fastestDistance].AsInt);
		drw.SaveSynServerFlag("Y");
	}
}
