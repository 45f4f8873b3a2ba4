/// <summary>
/// String keys for JSON payloads, each value spelling its own field name exactly, including
/// purchaceType and MM_CPParam. WebDataProcessor reads replies with them, and GameServer writes the
/// same keys as literals, so changing a value here alone breaks the match. They are static fields
/// rather than const, so code can reassign them at run time and they cannot serve as switch case
/// labels.
/// </summary>
public static class WebConstant
{
	public static string errors = "errors";
	public static string responseCode = "responseCode";
	public static string playLoad = "playLoad";
	public static string platformId = "platformId";
	public static string verNo = "verNo";
	public static string playerId = "playerId";
	public static string userName = "userName";
	public static string amount = "amount";
	public static string flag = "flag";
	public static string paymentMode = "paymentMode";
	public static string purchaceType = "purchaceType";
	public static string MM_CPParam = "MM_CPParam";
	public static string MMConsumeCode = "MMConsumeCode";
	public static string roleId = "roleId";
	public static string type = "type";
	public static string propertyId = "propertyId";
	public static string grade = "grade";
	public static string taskId = "taskId";
	public static string completedSum = "completedSum";
	public static string taskParts = "taskParts";
	public static string part = "part";
	public static string coin = "coin";
	public static string highScore = "highScore";
	public static string highScoreRole = "highScoreRole";
	public static string peach = "peach";
	public static string currentStage = "currentStage";
	public static string fastestDistance = "fastestDistance";
	public static string serverDate = "serverDate";
	public static string ranking = "ranking";
}
