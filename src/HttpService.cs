/*
 * Sends the game's HTTP requests to a JSON game server as Unity coroutines and routes each reply
 * to loading state, mail, rank and task UI. Public methods build a JSON body by string
 * concatenation and start GET or POST. POST goes through CreateWWW, which attaches the session
 * cookie, then waits in a loop bounded by timeout and hands off to ReceivePostResponse and its
 * helpers. GET handles its own replies and stores the cookie from a successful login, which every
 * later POST except registration and the version checks needs. Role and prop changes are recorded
 * as pending through SaveFailHttp before sending and are cleared only on success.
 */
using UnityEngine;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Com.MelteZa.XiYou.Common;
using SimpleJSON;
using System;

public class HttpService : MonoBehaviour
{
    private DataReadWrite drw;
    /// <summary>
    /// Set by GetFriendList and GetActivityList and used when their replies arrive. It holds only
    /// the most recent caller.
    /// </summary>
    private GameUIMngr gameUIMngr;
    /// <summary>
    /// Set by GetTaskAward according to the caller's exact runtime type. ReceivePostResponse uses
    /// it to gray or reward that item when the CONFIRM_TASK reply arrives.
    /// </summary>
    private PassTaskCtrl passTaskCtrl;
    private AchievementItem achievementItem;
    /// <summary>
    /// The number of seconds a request may run. It is measured by adding Time.deltaTime each frame,
    /// and at or above this value the request counts as failed. While Time.timeScale is 0,
    /// deltaTime is 0, so only completion or an error ends the wait.
    /// </summary>
    public static float timeout = 3f;
    /// <summary>
    /// The base address comes from the GAME_SERVER_URL environment variable, with a built-in
    /// default when that variable is unset. Every endpoint below is derived from it once, when the
    /// type loads.
    /// </summary>
    private static string hostUrl = Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "https://game-server.example:8080/kupaoserver";
    private static string serverUrl = hostUrl + "/services/game";
    private static string newVersionUrl = hostUrl + "/downloadservlet?filename=";

    /// <summary>
    /// The first instance to run Awake sets this, and GetSingleton returns it.
    /// </summary>
    public static HttpService G_HttpService = null;
    public static HttpService GetSingleton()
    {
        return G_HttpService;
    }
    /// <summary>
    /// Taken from the SET-COOKIE header of a login reply with code 200, and null until then. While
    /// it is null, CreateWWW sends only register, version-check and download-version requests and
    /// turns any other POST into a login.
    /// </summary>
    public static string cookie = null;
    /// <summary>
    /// Filled from the version check's payload and appended to newVersionUrl by DownloadVersion.
    /// </summary>
    public static string newVersionFileName = string.Empty;

	/// <summary>
	/// Keeps one instance: any later copy destroys its own GameObject, and the first one is kept
	/// across scene loads.
	/// </summary>
	private void Awake()
	{
		if (G_HttpService == null)
		{
			G_HttpService = this;
		}
		else
		{
            DestroyObject(this.gameObject);
		}
		DontDestroyOnLoad(this.gameObject);
	}

	// Use this for initialization
	void Start ()
    {
        
    }

    #region Check New Version
    /// <summary>
    /// The body is a hand-built JSON object holding the platform id and the version. The reply
    /// either lets loading continue or shows the new-version tip.
    /// </summary>
    public void CheckVersionUpdate()
    {
        string data = "{\"" + WebConstant.platformId + "\":" + (GlobalConstant.PLATFORM_ID) + ",\"" + WebConstant.verNo + "\":\"" + GlobalConstant.Game_Version + "\"}";
        StartCoroutine(POST(serverUrl + "/checkupdate", Common.HTTP_OPERATION.VERSION_CHECK, data));
    }

    #region GET POST封包
    /// <summary>
    /// Stores the manager so the FRIEND reply can call its callback and read its
    /// friendRankingPanel.
    /// </summary>
    public void GetFriendList(GameUIMngr mngr)
    {
        this.gameUIMngr = mngr;
        StartCoroutine(GET(serverUrl + "/friends", Common.HTTP_OPERATION.FRIEND));
    }
    public void GetActivityList(GameUIMngr mngr)
    {
        this.gameUIMngr = mngr;
        StartCoroutine(GET(serverUrl + "/activities", Common.HTTP_OPERATION.ACTIVITY));
    }
    /// <summary>
    /// Uses the same endpoint as GetActivityList, but the reply goes only to ShowJingCaiHuoDong
    /// with a 2-second argument.
    /// </summary>
    public void GetActivityLogo()
    {
        StartCoroutine(GET(serverUrl + "/activities", Common.HTTP_OPERATION.ACTIVITY_LOGO));
    }
    public void GetAllEmail()
    {
        StartCoroutine(GET( serverUrl + "/allemails", Common.HTTP_OPERATION.EMAIL));
    }
    #endregion
    #region login
    /// <summary>
    /// The device's unique id goes in the path. The reply decides Loading.loginStatus and
    /// Loading.registerUser, and it supplies the cookie.
    /// </summary>
    public void Login()
    {
        StartCoroutine(GET(serverUrl + "/login/" + SystemInfo.deviceUniqueIdentifier, Common.HTTP_OPERATION.LOGIN));
    }
    /// <summary>
    /// On success the reply goes to WebDataProcessor and Loading.syncInfo is set. On failure the
    /// sync flag becomes "N" and syncInfo is still set.
    /// </summary>
    public void downloadDataFromServer()
    {
        StartCoroutine(GET(serverUrl + "/syncinfo/" + SystemInfo.deviceUniqueIdentifier, Common.HTTP_OPERATION.SYNCINFO));
    }

    #endregion

    #region register
    /// <summary>
    /// Uses the dictionary overload of POST, so every value is sent quoted as a JSON string, for
    /// example "platformId":"11".
    /// </summary>
    public void Register()
    {
        Dictionary<string, string> post = new Dictionary<string, string>();
        post.Add("machineCode", SystemInfo.deviceUniqueIdentifier);
        post.Add("platformId", GlobalConstant.PLATFORM_ID.ToString());
        StartCoroutine(POST(serverUrl + "/register", post, Common.HTTP_OPERATION.REGISTER));
    }
    #endregion
    #region Recharge
    /// <summary>
    /// Player id, platform id and amount are written unquoted, and the string fields are written
    /// quoted. Values are inserted as they are, so the string parameters must not contain quotes or
    /// backslashes if the body is to stay valid JSON.
    /// </summary>
    public void Recharge(string cpParam,string paymentMode, float amount, string flag, string purchaceType, string MMConsumeCode)
    {
        string data = "{\"" + WebConstant.playerId + "\":" + DataReadWrite.GetSingleton().GetPlayerId();
        data += ",\"" + WebConstant.platformId + "\":" + GlobalConstant.PLATFORM_ID;
        data += ",\"" + WebConstant.amount + "\":" + amount;
        data += ",\"" + WebConstant.flag + "\":\"" + flag + "\"";
        data += ",\"" + WebConstant.paymentMode + "\":\"" + paymentMode + "\"";
        data += ",\"" + WebConstant.purchaceType + "\":\"" + purchaceType + "\"";
        data += ",\"" + WebConstant.MM_CPParam + "\":\"" + cpParam + "\"";
        data += ",\"" + WebConstant.MMConsumeCode + "\":\"" + MMConsumeCode + "\"";

        data += "}";

        Debug.Log("purchaselog:" + data);
        StartCoroutine(POST(serverUrl + "/purchaselog", Common.HTTP_OPERATION.RECHARGE, data));
    }
    #endregion

    #region ACTIVATE
    /// <summary>
    /// The pets HULI and TUZI are sent as type 2, and every other role as type 1.
    /// </summary>
    public void ActivateRole(Common.ROLE_TYPE role)
    {
        int type = 1;
        if (role == Common.ROLE_TYPE.PET_HULI || role == Common.ROLE_TYPE.PET_TUZI)
        {
            type = 2;
        }

        string data = "{\"" + WebConstant.roleId + "\":" + (int)role + ",\"" + WebConstant.type + "\":" + type + "}";
        // Marks the activation as pending before the request starts. ReceivePostResponse clears
        // the mark with -1 only on success, so a failed or timed-out request stays recorded.
        DataReadWrite.GetSingleton().SaveFailHttp(Common.HTTP_OPERATION.ACTIVE_ROLE, (int)role, 1);
        StartCoroutine(POST(serverUrl + "/activerole", Common.HTTP_OPERATION.ACTIVE_ROLE, data, (int)role));
        // The player totals go out as a separate coroutine, whose outcome does not affect this
        // request's result.
        PostPlayerInfo();
    }
    public void ActivateProp(Common.DAOJU_TYPE prop)
    {
        string id = DataReadWrite.GetSingleton().GetPlayerId();
        string data = "{\"" + WebConstant.playerId + "\":" + id + ",\"" + WebConstant.propertyId + "\":" + (int)prop + "}";
        DataReadWrite.GetSingleton().SaveFailHttp(Common.HTTP_OPERATION.ACTIVE_PROP, (int)prop, 1);
        StartCoroutine(POST(serverUrl+ "/activeproperty", Common.HTTP_OPERATION.ACTIVE_PROP, data, (int)prop));
        PostPlayerInfo();
    }
    public void UpgradeProp(Common.DAOJU_TYPE prop)
    {
        string id = DataReadWrite.GetSingleton().GetPlayerId();
        // Sends the level stored locally at the moment of the call.
        int level = DataReadWrite.GetSingleton().GetDaoJuLevel(prop);
        string data = "{\"" + WebConstant.playerId + "\":" + id + ",\"" + WebConstant.propertyId + "\":" + (int)prop + ",\"" + WebConstant.grade + "\":" + level + "}";
        DataReadWrite.GetSingleton().SaveFailHttp(Common.HTTP_OPERATION.UPGRADE_PROP, (int)prop, 1);
        StartCoroutine(POST(serverUrl + "/upgradeproperty", Common.HTTP_OPERATION.UPGRADE_PROP, data, (int)prop));
        PostPlayerInfo();
    }
    public void UpgradeRole(Common.ROLE_TYPE role)
    {
        int type = 1;
        if (role == Common.ROLE_TYPE.PET_HULI || role == Common.ROLE_TYPE.PET_TUZI)
        {
            type = 2;
        }
        string data = "{\"" + WebConstant.roleId + "\":" + (int)role + ",\"" + WebConstant.type + "\":" + type + ",\"" + WebConstant.grade + "\":" + DataReadWrite.GetSingleton().GetRoleLevel(role) + "}";
        DataReadWrite.GetSingleton().SaveFailHttp(Common.HTTP_OPERATION.UPGRADE_ROLE, (int)role, 1);
        StartCoroutine(POST(serverUrl + "/upgraderole", Common.HTTP_OPERATION.UPGRADE_ROLE, data, (int)role));
        PostPlayerInfo();
    }
    #endregion

    #region CONFIRM
    public void ConfirmAllMail()
    {
        string data = "{\"" + WebConstant.flag + "\":1}";
        StartCoroutine(POST(serverUrl + "/processmail", Common.HTTP_OPERATION.CONFIRM_MAIL, data));
    }
    #endregion

    #region Download

    /// <summary>
    /// Opens the download address in the system browser and then quits the game. newVersionFileName
    /// must already hold the version check's payload.
    /// </summary>
    public void DownloadVersion()
    {
        Debug.Log(newVersionUrl + newVersionFileName);
        Application.OpenURL(newVersionUrl + newVersionFileName);
        PlatformSupport.QuitGame();
    }
    #endregion

    #region Task Award
    /// <summary>
    /// Appends one achievement object for index i to data and returns the longer string. Only index
    /// 0 is written without a leading comma, so callers must start at i = 0 with an empty string to
    /// get a valid list.
    /// </summary>
    public string getAchData(string data, int i)
    {
        int completeTask = DataReadWrite.GetSingleton().GetTaskCompletionNum(GlobalConstant.G_Achievement_ID[i]);
        int flag = DataReadWrite.GetSingleton().GetAchievementState(GlobalConstant.G_Achievement_ID[i]);
        if(i!=0)
            data += ",{\"" + WebConstant.taskId + "\":" + GlobalConstant.G_Achievement_ID[i];
        else
            data += "{\"" + WebConstant.taskId + "\":" + GlobalConstant.G_Achievement_ID[i];
        
        data += ",\"" + WebConstant.playerId + "\":" + DataReadWrite.GetSingleton().GetPlayerId();
        data += ",\"" + WebConstant.completedSum + "\":" + completeTask;
        data += ",\"" + WebConstant.flag + "\":" + flag + "}";
        return data;
    }
    /// <summary>
    /// Sends the state of every achievement plus row 0 of G_SetTask to taskclearing as one JSON
    /// array. On success, ReceivePostResponse sets the task-update flag to "N".
    /// </summary>
    public void FinishTask()
    {
        //本地若有完成的任务没有向服务器提交，先提交再下载
        string data = string.Empty;
        // Runs over the 21 columns of G_Achievement_Task and indexes G_Achievement_ID with the
        // same i.
        for(int i=0;i<GlobalConstant.G_Achievement_Task[0].Length;i++)
        {
            data = getAchData(data,i);
        }

        // Only row 0 is sent. It always follows the achievement objects, so it always begins with
        // a comma.
        for (int i = 0; i < 1; i++) //跳过城市
        {
            int[] task = GlobalConstant.G_SetTask[i];
            data += ",{\"" + WebConstant.taskId + "\":" + task[0];
            data += ",\"" + WebConstant.completedSum + "\":0";
            data += ",\"" + WebConstant.playerId + "\":" + DataReadWrite.GetSingleton().GetPlayerId();
            data += ",\"" + WebConstant.flag + "\":" + DataReadWrite.GetSingleton().GetPassTask(task[0]);
            data += ",\"" + WebConstant.taskParts + "\":[";
            int flag = DataReadWrite.GetSingleton().GetPassTask(i);
            // Columns 2 to 4 become parts 0 to 2. Only the first part is written without a leading
            // comma, which closes into the taskParts array at "]}".
            for (int j = 2; j < task.Length; j++)
            {
                int partNum = j - 2;
                int partState = DataReadWrite.GetSingleton().GetPassTaskItemState(i, partNum);
                int partComp = DataReadWrite.GetSingleton().GetPassTaskItemNum(i, partNum);

                if (j == 2)
                    data += "{\"" + WebConstant.taskId + "\":" + task[0];
                else
                    data += ",{\"" + WebConstant.taskId + "\":" + task[0];
                data += ",\"" + WebConstant.playerId + "\":" + DataReadWrite.GetSingleton().GetPlayerId();
                data += ",\"" + WebConstant.part + "\":" + partNum;
                data += ",\"" + WebConstant.flag + "\":" + flag;
                data += ",\"" + WebConstant.completedSum + "\":" + partComp + "}";
            }
            data += "]}";
        }

        // With the current tables the achievement loop always adds text, so the request is always
        // sent.
        if (!string.Empty.Equals(data))
        {
            data = "[" + data + "]";
            Debug.Log(data);
            StartCoroutine(POST(serverUrl + "/taskclearing", Common.HTTP_OPERATION.SUBMIT_TASK, data));
        }
    }
    /// <summary>
    /// Remembers the calling item by its exact type, so a subclass matches neither branch. The task
    /// type is passed to POST as id, which tells ReceivePostResponse which stored item to update. A
    /// second call before the first reply replaces the stored item.
    /// </summary>
    public void GetTaskAward(Common.TASK_BIG_TYPE taskBigType, int taskIndex, MonoBehaviour behaviour)
    {
        if(behaviour.GetType() == typeof(PassTaskCtrl))
        {
            passTaskCtrl = (PassTaskCtrl)behaviour;
        }
        else if(behaviour.GetType() == typeof(AchievementItem))
        {
            achievementItem = (AchievementItem)behaviour;
        }
        string data = string.Empty;
        // An achievement is sent as a single object with flag -1. A set task is sent as one object
        // whose parts, taken from columns 2 onward of its row, each carry flag -1 as well.
        if(taskBigType==Common.TASK_BIG_TYPE.ACHIEVEMENT_TASK)
        {
            int completeTask = DataReadWrite.GetSingleton().GetTaskCompletionNum(GlobalConstant.G_Achievement_ID[taskIndex]);
            data += "{\"" + WebConstant.taskId + "\":" + GlobalConstant.G_Achievement_ID[taskIndex];
            data += ",\"" + WebConstant.playerId + "\":" + DataReadWrite.GetSingleton().GetPlayerId();
            data += ",\"" + WebConstant.completedSum + "\":" + completeTask;
            data += ",\"" + WebConstant.flag + "\":-1}";
        }
        else if (taskBigType == Common.TASK_BIG_TYPE.SET_TASK)
        {
            int[] task = GlobalConstant.G_SetTask[taskIndex];
            data += "{\"" + WebConstant.taskId + "\":" + task[0];
            data += ",\"" + WebConstant.completedSum + "\":0";
            data += ",\"" + WebConstant.playerId + "\":" + DataReadWrite.GetSingleton().GetPlayerId();
            data += ",\"" + WebConstant.flag + "\":-1";
            data += ",\"" + WebConstant.taskParts + "\":[";
            for (int j = 2; j < task.Length; j++)
            {
                int partNum = j - 2;
                int partState = DataReadWrite.GetSingleton().GetPassTaskItemState(taskIndex, partNum);
                int partComp = DataReadWrite.GetSingleton().GetPassTaskItemNum(taskIndex, partNum);

                if (j == 2)
                    data += "{\"" + WebConstant.taskId + "\":" + task[0];
                else
                    data += ",{\"" + WebConstant.taskId + "\":" + task[0];
                data += ",\"" + WebConstant.playerId + "\":" + DataReadWrite.GetSingleton().GetPlayerId();
                data += ",\"" + WebConstant.part + "\":" + partNum;
                data += ",\"" + WebConstant.flag + "\":-1";
                data += ",\"" + WebConstant.completedSum + "\":" + partComp + "}";
            }
            data += "]}";
        }
        // data stays empty only for a task type other than these two, and then no request is made.
        if (!string.Empty.Equals(data))
        {
            data = "[" + data + "]";
            Debug.Log(data);
            StartCoroutine(POST(serverUrl + "/taskclearing", Common.HTTP_OPERATION.CONFIRM_TASK, data, (int)taskBigType));
        }
    }
    #endregion
    #region Player
    /// <summary>
    /// Reads coin, high score and its role, peach count, current stage and farthest distance from
    /// DataReadWrite at the moment of the call. The object is cached in drw.
    /// </summary>
    public void PostPlayerInfo()
    {
        string data = "{";
        drw = DataReadWrite.GetSingleton();
        data += "\"" + WebConstant.coin + "\":" + drw.GetCoin();
        data += ",\"" + WebConstant.highScore + "\":" + drw.GetHighScore();
        data += ",\"" + WebConstant.highScoreRole + "\":" + drw.GetHighScoreRole();
        data += ",\"" + WebConstant.peach + "\":" + drw.GetPanTao();
        data += ",\"" + WebConstant.currentStage + "\":" + drw.GetCurrentStage();
        data += ",\"" + WebConstant.fastestDistance + "\":" + drw.GetFarestDistance();
        data += "}";

        StartCoroutine(POST(serverUrl + "/updateplayer", Common.HTTP_OPERATION.SUBMIT_PLAYER_INFO, data));
    }
    #endregion
    /// <summary>
    /// Serializes the dictionary as a flat JSON object with every value quoted, and sends no body
    /// when the dictionary is null. It then waits for completion, an error or the timeout, and
    /// calls ReceivePostResponse without an id.
    /// </summary>
    private IEnumerator POST(String url,Dictionary<string,string> post,Common.HTTP_OPERATION OP)
    {
        string data = null;
        int i = 0;
        if(post!=null)
        {
            data = "{";
            foreach (KeyValuePair<string, string> post_arg in post)
            {
                if (i == 0)
                    data += "\"" + post_arg.Key + "\":\"" + post_arg.Value + "\"";
                else
                    data += ",\"" + post_arg.Key + "\":\"" + post_arg.Value + "\"";
                i++;
            }
            data += "}";
        }
        WWW www = CreateWWW(url, data, OP);
        float tempTime = 0f;

        while (!www.isDone && www.error == null && tempTime < timeout)
        {
            tempTime += Time.deltaTime;
            yield return 0;
        }
        ReceivePostResponse(OP, www, tempTime);
    }
    /// <summary>
    /// Used by every request whose body is a JSON string. id carries the role, prop or task type to
    /// the response handler, and -1 means none. When CreateWWW returns null, the wait ends at once
    /// and ReceivePostResponse reports a failure.
    /// </summary>
    private IEnumerator POST(String url, Common.HTTP_OPERATION OP, string data, int id=-1)
    {
        WWW www = CreateWWW(url, data, OP);
        float tempTime = 0f;

        while (www!=null && !www.isDone && www.error == null && tempTime < timeout)
        {
            tempTime += Time.deltaTime;
            yield return 0;
        }

        ReceivePostResponse(OP, www, tempTime, id);
    }
    /// <summary>
    /// Every request gets a JSON content-type header. Without a cookie, only REGISTER,
    /// VERSION_CHECK and DOWNLOAD_VERSION proceed; any other operation starts Login instead and
    /// returns null, so that request is not sent.
    /// </summary>
    private WWW CreateWWW(string url,string data,Common.HTTP_OPERATION OP)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        WWW www=null;
        header.Add("Content-Type", "application/json");
        if (cookie != null)
        {
            header.Add("Cookie", cookie);
        }
        else if (!OP.Equals(Common.HTTP_OPERATION.REGISTER) && !OP.Equals(Common.HTTP_OPERATION.VERSION_CHECK) && !OP.Equals(Common.HTTP_OPERATION.DOWNLOAD_VERSION))
        {
            Login();
            return www;
        }

        if (data==null)
            www = new WWW(url, null, header);
        else
            www = new WWW(url, System.Text.Encoding.Default.GetBytes(data), header);
        return www;
    }
    /// <summary>
    /// Works out isFail. A null www, a transport error, a timeout, unparsable JSON, a non-empty
    /// errors[0] or a responseCode other than 200 all count as failure. The per-operation steps
    /// below all read this final value.
    /// </summary>
    private void ReceivePostResponse(Common.HTTP_OPERATION OP, WWW www, float tempTime, int id = -1)
    {
        bool isFail = www == null;
        if (www != null)
        {
            if (www.error != null || tempTime >= timeout)
            {
                Debug.Log(OP + "error is :" + www.error);
                isFail = PostResponseFail(OP, www);
            }
            else
            {
                Debug.Log(OP + "request ok : " + www.text);
                JSONNode resultData = JSONNode.Parse(www.text);
                if (resultData == null || (resultData[WebConstant.errors] != null && resultData[WebConstant.errors][0].ToString().Length > 0))
                {
                    Debug.Log(OP + "error is :非法JSON或者有error reponse!");
                    isFail = PostResponseFail(OP, www);
                }
                else //POST成功
                {
                    // For registration, code 200 sets Loading.registerUser to 2 and the sync flag
                    // to "Y"; any other code sets it to -1.
                    if (OP.Equals(Common.HTTP_OPERATION.REGISTER))
                    {
                        if (resultData[WebConstant.responseCode].AsInt == 200)
                        {
                            Loading.registerUser = 2;
                            DataReadWrite.GetSingleton().SaveSynServerFlag("Y");
                        }
                        else
                            Loading.registerUser = -1;
                    }

                    if (resultData[WebConstant.responseCode].AsInt != 200)
                    {
                        isFail = true;
                    }

                    if (OP.Equals(Common.HTTP_OPERATION.VERSION_CHECK))
                    {
                        //通知像是要更新版本
                        if (!isFail && resultData[WebConstant.playLoad] != null && resultData[WebConstant.playLoad].ToString().Length > 0)
                        {
                            newVersionFileName = (string)resultData[WebConstant.playLoad];
                            GameObject loadUI = GameObject.Find("LoadUI");
                            loadUI.transform.FindChild("GameTipPanel").gameObject.SetActive(true);
                            GameTipMngr.GetSingleton().ShowTip(GameTipMngr.TIP_TYPE.TIP_NEW_VERSION);
                            Loading.isLoaded = false;
                        }
                        else
                            Loading.isLoaded = true;
                    }
                }
            }
        }

        // For these four operations, a success that carries an id clears the pending mark set
        // before sending. A failure leaves the mark in place.
        if (OP.Equals(Common.HTTP_OPERATION.ACTIVE_ROLE) 
            || OP.Equals(Common.HTTP_OPERATION.UPGRADE_ROLE) 
            || OP.Equals(Common.HTTP_OPERATION.ACTIVE_PROP)
            || OP.Equals(Common.HTTP_OPERATION.UPGRADE_PROP))
        {
            if (id != -1 && !isFail)
            {
                DataReadWrite.GetSingleton().SaveFailHttp(OP, id, -1);
            }
        }

        if (OP.Equals(Common.HTTP_OPERATION.SUBMIT_TASK) && !isFail)
        {
            DataReadWrite.GetSingleton().SaveIfTaskUpdate("N");
        }

        GetConfirmEmailResponse(OP, isFail);

        // On failure, a no-internet tip is shown and the stored item is grayed with false. On
        // success, the stored item's getTaskAward runs. Which item is used depends on the task
        // type passed as id.
        if (OP.Equals(Common.HTTP_OPERATION.CONFIRM_TASK))
        {
            if (isFail)
            {
                GameTipMngr.GetSingleton().ShowTip(GameTipMngr.TIP_TYPE.TIP_TASK_FAIL_NO_INTERNET);
                if (id == (int)Common.TASK_BIG_TYPE.ACHIEVEMENT_TASK)
                {
                    this.achievementItem.gray(false);
                }
                else if (id == (int)Common.TASK_BIG_TYPE.SET_TASK)
                {
                    this.passTaskCtrl.gray(false);
                }
            }
            else
            {
                if (id == (int)Common.TASK_BIG_TYPE.ACHIEVEMENT_TASK)
                {
                    this.achievementItem.getTaskAward();
                }
                else if (id == (int)Common.TASK_BIG_TYPE.SET_TASK)
                {
                    this.passTaskCtrl.getTaskAward();
                }
            }
        }
    }

    /// <summary>
    /// Sets only the loading states that the register and version-check steps wait on, and always
    /// returns true, which callers assign to isFail.
    /// </summary>
    private static bool PostResponseFail(Common.HTTP_OPERATION OP, WWW www)
    {
        if (OP.Equals(Common.HTTP_OPERATION.REGISTER))
        {
            Loading.registerUser = -1;
        }
        if (OP.Equals(Common.HTTP_OPERATION.VERSION_CHECK))
        {
            Loading.isLoaded = true;
        }
        return true;
    }

    /// <summary>
    /// A login failure sets loginStatus to -1. A sync failure records "N" and still marks the sync
    /// as done.
    /// </summary>
    private static void GetResponseFail(Common.HTTP_OPERATION OP)
    {
        if (OP.Equals(Common.HTTP_OPERATION.LOGIN))
        {
            Loading.loginStatus = -1;
        }
        else if (OP.Equals(Common.HTTP_OPERATION.SYNCINFO))
        {
            DataReadWrite.GetSingleton().SaveSynServerFlag("N");
            Loading.syncInfo = true;
        }
    }

    /// <summary>
    /// Runs for every POST but acts only on CONFIRM_MAIL. On success it grants each award in the
    /// cached mail JSON and then clears the cache, so a later confirm finds nothing to grant. The
    /// confirm button is enabled again whether or not the request failed.
    /// </summary>
    private void GetConfirmEmailResponse(Common.HTTP_OPERATION OP,bool fail)
    {
        if (OP.Equals(Common.HTTP_OPERATION.CONFIRM_MAIL))
        {
            if (fail)
            {
                GameTipMngr.GetSingleton().ShowTip(GameTipMngr.TIP_TYPE.TIP_MAIL_FAIL_NO_INTERNET);
            }
            else
            {
                if (MailUIController.jsonMailXiTong != null)
                {
                    if (MailUIController.jsonMailXiTong[WebConstant.playLoad] != null)
                    {
                        JSONNode jsonMails = MailUIController.jsonMailXiTong[WebConstant.playLoad];
                        int mailsNum = jsonMails.Count;
                        for (int i = 0; i < mailsNum; i++)
                        {
                            if (jsonMails[i]["awardType"].AsInt == (int)Common.AWARD_TYPE.AWARD_PANTAO)
                            {
                                // Each peach or coin mail posts the player info once, so three
                                // coin mails start three updateplayer requests.
                                GameUIMngr.GetSingleton().PanTao += jsonMails[i]["awardNumber"].AsInt;
                                HttpService.GetSingleton().PostPlayerInfo();
                            }
                            else if (jsonMails[i]["awardType"].AsInt == (int)Common.AWARD_TYPE.AWARD_JINBI)
                            {
                                GameUIMngr.GetSingleton().Coin += jsonMails[i]["awardNumber"].AsInt;
                                HttpService.GetSingleton().PostPlayerInfo();
                            } 
                            // For a role award, awardNumber is read as the role's enum value. The
                            // role is marked active locally, and then ActivateRole sends it and
                            // records it as pending.
                            if (jsonMails[i]["awardType"].AsInt == (int)Common.AWARD_TYPE.AWARD_ROLE)
                            {
                                int type = jsonMails[i]["awardNumber"].AsInt;
                                DataReadWrite.GetSingleton().SaveRoleActive((Common.ROLE_TYPE)type,true);
                                HttpService.GetSingleton().ActivateRole((Common.ROLE_TYPE)type);
                            }
                        }
                    }
                    MailUIController.jsonMailXiTong = null;
                }
                GameUIMngr.GetSingleton().AllMailClick();
            }
            GameViewMail.confirmButton.GetComponent<UIButton>().isEnabled = true;
        }

    }
    private IEnumerator GET(String url,Common.HTTP_OPERATION OP)
    {
        string text = null;
        WWW www = null;
        Dictionary<string, string> sendHeader = new Dictionary<string, string>();
        sendHeader.Add("Content-Type", "application/json");
        if (cookie != null)
        {
            sendHeader.Add("Cookie", cookie);
        }

        if (cookie != null)
            www = new WWW(url, null, sendHeader);
        else
            www = new WWW(url);
        float tempTime = 0f;

        while (!www.isDone && www.error == null && tempTime < timeout)
        {
            tempTime += Time.deltaTime;
            yield return 0;
        }

        if (www.error != null || tempTime >= timeout)
        {
            Debug.Log("error is :" + www.error);
            GetResponseFail(OP);
        }
        else
        {
            text = www.text;
            Dictionary<string, string> header = www.responseHeaders;
            Debug.Log(OP + "request ok : " + text);

            JSONNode resultData = JSONNode.Parse(text);
            if (resultData == null || (resultData[WebConstant.errors] != null && resultData[WebConstant.errors][0].ToString().Length > 0))
            {
                Debug.Log(OP + "error is :非法JSON或者有error reponse!");
                GetResponseFail(OP);
            }
            else if (OP.Equals(Common.HTTP_OPERATION.ACTIVITY))
            {
                if (gameUIMngr != null)
                {
                    gameUIMngr.ShowActivityPanelCallBack();
                }
                MailUIController.jsonMailHuoDong = resultData;
                MailUIController.ShowMailHuoDong(resultData, -1);
            }
            else if (OP.Equals(Common.HTTP_OPERATION.ACTIVITY_LOGO))
            {
                StartCoroutine(MailUIController.ShowJingCaiHuoDong(resultData, 2f));
            }
            else if (OP.Equals(Common.HTTP_OPERATION.LOGIN))
            {
                // Code 404 asks for registration and marks the login as failed. Any other code
                // marks the login as done, but only code 200 stores the cookie and processes the
                // login data.
                if (resultData[WebConstant.responseCode].AsInt == 404)
                {
                    Loading.registerUser = 1;
                    Loading.loginStatus = -1;
                }
                else
                {
                    Loading.loginStatus = 1;
                    if (resultData[WebConstant.responseCode].AsInt == 200)
                    {
                        cookie = header["SET-COOKIE"];

                        //获取用户数据
                        WebDataProcessor.ProcessLogin(resultData);

                    }
                }
            }
            else if (OP.Equals(Common.HTTP_OPERATION.SYNCINFO))
            {
                // Sets registerUser to 2 for any parsed reply, before the data is applied.
                Loading.registerUser = 2;
                WebDataProcessor.downloadDataFromServer(resultData);
                Loading.syncInfo = true;
            }

            else if (OP.Equals(Common.HTTP_OPERATION.EMAIL))
            {
                MailUIController.jsonMailXiTong = resultData;
                MailUIController.ShowMailXiTong(resultData);
            }
            else if (OP.Equals(Common.HTTP_OPERATION.FRIEND))
            {
                if (gameUIMngr != null)
                {
                    gameUIMngr.ShowFriendPanelCallBack();
                }
                // The panel comes from the manager passed to GetFriendList. The rank list is built
                // against the local player's id.
                GameViewRank.gobjMessage = gameUIMngr.friendRankingPanel;
                RankUIController.ShowRankItem( DataReadWrite.GetSingleton().GetPlayerId(), resultData);
            }
        }
    }
    #endregion
}
