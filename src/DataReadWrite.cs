using System;
using UnityEngine;


//Data Save & Read
public class DataReadWrite : MonoBehaviour
{
	/// <summary>
	/// Set by the first instance to wake; every later instance destroys its own GameObject, so
	/// callers should always go through GetSingleton.
	/// </summary>
	public static DataReadWrite G_DataReadWrite = null;
	/// <summary>
	/// Returns null until some instance's Awake has run, so calls made earlier in the frame must
	/// tolerate null.
	/// </summary>
	public static DataReadWrite GetSingleton() {
        return G_DataReadWrite;
    }

	void Awake() {
        if (G_DataReadWrite == null)
            G_DataReadWrite = this;
        else
            Destroy(gameObject);
    }


    //Player High Score
    public int GetHighScore()
    {
        // Most getters write their default on first read, so after one call the key exists and
        // HasKey checks elsewhere report it as saved.
        if(!PlayerPrefs.HasKey("BestScore"))
            SaveHighScore(0);
        return PlayerPrefs.GetInt("BestScore");
    }

    //Role type of the best score
    public int GetHighScoreRole()
    {
        // -1 is the stored default before any best score has a role, so it must not be cast
        // straight into a ROLE_TYPE index.
        if(!PlayerPrefs.HasKey("HighScoreRole"))
            SaveHighScoreRole(-1);
        return PlayerPrefs.GetInt("HighScoreRole");
    }

    //Player's Coins
    public int GetCoin()
    {
        if(!PlayerPrefs.HasKey("Coin"))
            SaveCoin(0);
        return PlayerPrefs.GetInt("Coin");
    }

    //Player's PanTao
    public int GetPanTao()
    {
        if(!PlayerPrefs.HasKey("PanTao"))
            SavePanTao(0);
        return PlayerPrefs.GetInt("PanTao");
    }

    //Get whether a role has been already actived by the player
    public bool GetActivedRole(Common.ROLE_TYPE roleType)
    {
        // Activation is stored as 1 or 0 under "Role" plus the enum's integer value, e.g. "Role2";
        // any value other than 1 reads as inactive.
        if(!PlayerPrefs.HasKey("Role" + ((int)roleType).ToString()))
            SaveRoleActive(roleType, false);
        int nState = PlayerPrefs.GetInt("Role" + ((int)roleType).ToString());
        return nState==1 ? true : false;
    }

    //Current battling role in the game play scene
    public Common.ROLE_TYPE GetCurBattleRole()
    {
        if(!PlayerPrefs.HasKey("CurrentBattleRole"))
           SaveCurBattleRole(Common.ROLE_TYPE.ROLE_HOUZI);
        return (Common.ROLE_TYPE)PlayerPrefs.GetInt("CurrentBattleRole");
    }

    //Current battling role's pet
    public Common.ROLE_TYPE GetCurBattlePet()
    {
        // Unlike the other getters this writes no default; with no key PlayerPrefs returns 0,
        // which is then cast to ROLE_TYPE, so check HasCurBattlePet first.
        return (Common.ROLE_TYPE)PlayerPrefs.GetInt("CurrentBattlePet");
    }

    public bool HasCurBattlePet()
    {
        return PlayerPrefs.HasKey("CurrentBattlePet");
    }

    //Get the role's level
    public int GetRoleLevel(Common.ROLE_TYPE roleType)
    {
        // This key shares the "Role" prefix with the activation key, "Role2Level" against "Role2",
        // so the two never collide.
        if(!PlayerPrefs.HasKey("Role" + ((int)roleType).ToString() + "Level"))
            SaveRoleLevel(roleType, 1);
        return PlayerPrefs.GetInt("Role" + ((int)roleType).ToString() + "Level");
    }

    //Get the role's exp
    public int GetRoleExp(Common.ROLE_TYPE roleType)
    {
        if (!PlayerPrefs.HasKey("Exp_" + ((int)roleType).ToString()))
            SaveRoleExp(roleType, 0);
        return PlayerPrefs.GetInt("Exp_" + ((int)roleType).ToString());
    }

    //Save role's exp
    public void SaveRoleExp(Common.ROLE_TYPE roleType, int exp)
    {
        PlayerPrefs.SetInt("Exp_" + ((int)roleType).ToString(), exp);
    }

    //Save High Score
    public void SaveHighScore(int  nScore)
    {
        PlayerPrefs.SetInt("BestScore", nScore);
    }

    //Role type of the best score
    public void SaveHighScoreRole(int roleType)
    {
        PlayerPrefs.SetInt("HighScoreRole", roleType);
    }

    //Save Coin
    public void SaveCoin(int  nCoin)
    {
        PlayerPrefs.SetInt("Coin", nCoin);
    }

    //Save PanTao
    public void SavePanTao(int  nPanTao)
    {
        PlayerPrefs.SetInt("PanTao", nPanTao);
    }

    //Player's JinDouYun
    public int GetJinDouYun()
    {
        if (!PlayerPrefs.HasKey("JinDouYun"))
            SaveJinDouYun(0);
        return PlayerPrefs.GetInt("JinDouYun");
    }

    //Save JinDouYun
    public void SaveJinDouYun(int nJinDouYun)
    {
        PlayerPrefs.SetInt("JinDouYun", nJinDouYun);
    }

    //Save Role Activation state
    public void SaveRoleActive(Common.ROLE_TYPE roleType, bool isActive = true)
    {
        if(isActive)
            PlayerPrefs.SetInt("Role" + ((int)roleType).ToString(), 1);
        else
            PlayerPrefs.SetInt("Role" + ((int)roleType).ToString(), 0);
    }

    //Save current battling role
    public void SaveCurBattleRole(Common.ROLE_TYPE roleType)
    {
            PlayerPrefs.SetInt("CurrentBattleRole", (int)roleType);
    }

    //Save current battling role's pet
    public void SaveCurBattlePet(Common.ROLE_TYPE roleType)
    {
        PlayerPrefs.SetInt("CurrentBattlePet", (int)roleType);
    }

    //Save role's level
    public void SaveRoleLevel(Common.ROLE_TYPE roleType, int nLevel)
    {
        PlayerPrefs.SetInt("Role" + ((int)roleType).ToString() + "Level", nLevel);
    }

    //Save whether it's the first time to play game this month
    public void SaveFirstPlayMonth(int nMonth)
    {
        PlayerPrefs.SetInt("FirstPlayMonth", nMonth);
    }

    //Get whether it's the first time to play game this month
    public int GetFirstPlayMonth(int nMonth = 0)
    {
        if (!PlayerPrefs.HasKey("FirstPlayMonth"))
            SaveFirstPlayMonth(nMonth);
        return PlayerPrefs.GetInt("FirstPlayMonth");
    }

    //Save consecutive login days
    public void SaveSeqLoginDays(int nDays)
    {
        PlayerPrefs.SetInt("SeqLoginDays", nDays);
    }

    //Get consecutive login days
    public int GetSeqLoginDays()
    {
        if (!PlayerPrefs.HasKey("SeqLoginDays"))
            SaveSeqLoginDays(0);
        return PlayerPrefs.GetInt("SeqLoginDays");
    }


    //Save Last Login Day
    public void SaveCurLoginDay(int nYear, int nMonth, int nDay)
    {
		// Throws on an invalid date such as month 13 or day 0, before anything is written.
		DateTime dt = new DateTime(nYear,nMonth,nDay);
		// Stored as an eight-digit string, e.g. 2015, 2, 10 gives "20150210", so dates compare
		// correctly as strings.
		string value = dt.ToString("yyyyMMdd");
        PlayerPrefs.SetString("LastLoginDay", value);
    }


    public string GetLastLoginDay()
    {
        if (!PlayerPrefs.HasKey("LastLoginDay"))
            SaveCurLoginDay(2015, 2, 10);
        return PlayerPrefs.GetString("LastLoginDay");
    }


    //Save Current Server Day
    public void SaveCurServerDay(int nYear, int nMonth, int nDay)
    {
        DateTime dt = new DateTime(nYear,nMonth,nDay);
        string value = dt.ToString("yyyyMMdd");
        PlayerPrefs.SetString("CurServerDay", value);
    }

    public string GetCurServerDay()
    {
        if (!PlayerPrefs.HasKey("CurServerDay"))
            SaveCurServerDay(2015, 2, 5);
        return PlayerPrefs.GetString("CurServerDay");
    }

    //Get Login Bonus Reset state
    public bool GetLoginBonusReset()
    {
        if (!PlayerPrefs.HasKey("SaveLoginBonusReset"))
            SaveLoginBonusReset(false);
        return PlayerPrefs.GetInt("SaveLoginBonusReset") == 1 ? true : false;
    }

    //Save Login Bonus Reset state
    public void SaveLoginBonusReset(bool isReset)
    {
        if (isReset)
            PlayerPrefs.SetInt("SaveLoginBonusReset", 1);
        else
            PlayerPrefs.SetInt("SaveLoginBonusReset", 0);
    }


    //Save every day's bonus published state
    public void SaveEveryDaybonus(int nType, int nIndex, int nYear, int nMonth)
    {
        // Key and value are plain concatenations with no separator, so type 1 index 12 and type 11
        // index 2 share the key "EveryDaybonus112", and year 2015 month 3 stores "20153" while
        // month 12 stores "201512".
        PlayerPrefs.SetString("EveryDaybonus" + nType.ToString() + nIndex.ToString(), nYear.ToString() + nMonth.ToString());
    }

    //Get every day's bonus published state
    public string GetEveryDaybonus(int nType, int nIndex)
    {
        if (!PlayerPrefs.HasKey("EveryDaybonus" + nType.ToString() + nIndex.ToString()))
            SaveEveryDaybonus(nType, nIndex, 0, 0);
        return PlayerPrefs.GetString("EveryDaybonus" + nType.ToString() + nIndex.ToString());
    }


    //Save Music Volume Setting
    public void SaveMusicVolum(float fValue)
    {
        PlayerPrefs.SetFloat("MusicVolum", fValue);
    }

    //Get Music Volume Setting
    public float GetMusicVolum()
    {
        if (!PlayerPrefs.HasKey("MusicVolum"))
            SaveMusicVolum(0.8f);
        return PlayerPrefs.GetFloat("MusicVolum");
    }

    //Save Sound Volume Setting
    public void SaveSoundVolum(float fValue)
    {
        PlayerPrefs.SetFloat("SoundVolum", fValue);
    }

    //Get Sound Volume Setting
    public float GetSoundVolum()
    {
        if (!PlayerPrefs.HasKey("SoundVolum"))
            SaveSoundVolum(0.8f);
        return PlayerPrefs.GetFloat("SoundVolum");
    }

    //Save Music enable flag
    //0: disable
    //1: enable
    public void SaveMusicEnable(int isEnable)
    {
        PlayerPrefs.SetInt("MusicEnable", isEnable);
    }

    //Get Music enable state
    public bool GetMusicEnable()
    {
        if (!PlayerPrefs.HasKey("MusicEnable"))
            SaveMusicEnable(1);
        return PlayerPrefs.GetInt("MusicEnable") == 1 ? true : false;
    }

    //Save Sound enable flag
    //0: disable
    //1: enable
    public void SaveSoundEnable(int isEnable)
    {
        PlayerPrefs.SetInt("SoundEnable", isEnable);
    }

    //Get Sound enable state
    public bool GetSoundEnable()
    {
        if (!PlayerPrefs.HasKey("SoundEnable"))
            SaveSoundEnable(1);
        return PlayerPrefs.GetInt("SoundEnable") == 1 ? true : false;
    }

    //Save the best level of the task mode
    public void SaveBestTaskLevel(int nLevel)
    {
        PlayerPrefs.SetInt("BestTaskLevel", nLevel);
    }

    //Get the best level of the task mode
    public int GetBestTaskLevel()
    {
        if (!PlayerPrefs.HasKey("BestTaskLevel"))
            SaveBestTaskLevel(0);
        return PlayerPrefs.GetInt("BestTaskLevel");
    }

    //Save the selected level of the task mode
    public void SaveSelectedTaskLevel(int nLevel)
    {
        PlayerPrefs.SetInt("SelectedTaskLevel", nLevel);
    }

    //Get the selected level of the task mode
    public int GetSelectedTaskLevel()
    {
        if (!PlayerPrefs.HasKey("SelectedTaskLevel"))
            SaveSelectedTaskLevel(0);
        return PlayerPrefs.GetInt("SelectedTaskLevel");
    }

    //Save arrived stage in the game mode
    public void SaveCurrentStage(int nLevel)
    {
        PlayerPrefs.SetInt("CurrentStage", nLevel);
    }

    //Get arrived stage in the game mode
    public int GetCurrentStage()
    {
        if (!PlayerPrefs.HasKey("CurrentStage"))
            SaveCurrentStage(1);
        return PlayerPrefs.GetInt("CurrentStage");
    }

    //Farest running distance in the game mode
    public void SaveFarestDistance(int distance)
    {
        PlayerPrefs.SetInt("FarestDistance", distance);
    }

    public int GetFarestDistance()
    {
        if (!PlayerPrefs.HasKey("FarestDistance"))
            SaveFarestDistance(0);
        return PlayerPrefs.GetInt("FarestDistance");
    }


    //Save DaoJu Active state
    public void SaveDaoJuActive(Common.DAOJU_TYPE daoju, bool isActive)
    {
        int nValue = isActive ? 1: 0;
        string key = "DaoJu" + ((int)daoju).ToString() + "Active";
        PlayerPrefs.SetInt(key, nValue);
    }

    //Get the DaoJu Active state
    public bool GetDaoJuActive(Common.DAOJU_TYPE daoju)
    {
        string key = "DaoJu" + ((int)daoju).ToString() + "Active";
        if (!PlayerPrefs.HasKey(key))
            SaveDaoJuActive(daoju, false);
        int a = PlayerPrefs.GetInt(key);
        return a == 1 ? true : false;
    }

    //Save DaoJu Level
    public void SaveDaoJuLevel(Common.DAOJU_TYPE daoju, int level)
    {
        string key = "DaoJu" + ((int)daoju).ToString() + "Level";
        PlayerPrefs.SetInt(key, level);
    }

    //Get the DaoJu Level
    public int GetDaoJuLevel(Common.DAOJU_TYPE daoju)
    {
        string key = "DaoJu" + ((int)daoju).ToString() + "Level";
        if (!PlayerPrefs.HasKey(key))
            SaveDaoJuLevel(daoju, 1);
        int a = PlayerPrefs.GetInt(key);
        return a;
    }


    //Save everyday task player run meter
    public void SaveEveryDayTaskRunMeter(int taskID, int value)
    {
        string key = "EveryDayTaskRunMeter_" + taskID.ToString();
        PlayerPrefs.SetInt(key, value);
    }

    //Get everyday player run meter
    public int GetEveryDayTaskRunMeter(int taskID)
    {
        string key = "EveryDayTaskRunMeter_" + taskID.ToString();
        if (!PlayerPrefs.HasKey(key))
            SaveEveryDayTaskRunMeter(taskID, 0);
        int a = PlayerPrefs.GetInt(key);
        return a;
    }

    //Save everyday task player collect pantao number 
    public void SaveEveryDayTaskCollectPanTao(int taskID, int value)
    {
        string key = "EveryDayTaskCollectPanTao_" + taskID.ToString();
        PlayerPrefs.SetInt(key, value);
    }

    //Get everyday task player collect pantao number 
    public int GetEveryDayTaskCollectPanTao(int taskID)
    {
        string key = "EveryDayTaskCollectPanTao_" + taskID.ToString();
        if (!PlayerPrefs.HasKey(key))
            SaveEveryDayTaskCollectPanTao(taskID, 0);
        int a = PlayerPrefs.GetInt(key);
        return a;
    }

    //save every day task kill monster
    public void SaveEveryDayTaskKillMonster(int taskID, int value)
    {
        string key = "EveryDayTaskKillMonster_" + taskID.ToString();
        PlayerPrefs.SetInt(key, value);
    }

    //Get everyday task kill monster
    public int GetEveryDayTaskKillMonster(int taskID)
    {
        string key = "EveryDayTaskKillMonster_" + taskID.ToString();
        if (!PlayerPrefs.HasKey(key))
            SaveEveryDayTaskKillMonster(taskID, 0);
        int a = PlayerPrefs.GetInt(key);
        return a;
    }

    //Save Pass Task state
    public void SavePassTask(int nPassTaskID, int value)
    {
        string key = "PassTask_" + nPassTaskID.ToString();
        PlayerPrefs.SetInt(key, value);
    }


    //Get Pass Task state
    public int GetPassTask(int nPassTaskID)
    {
        string key = "PassTask_" + nPassTaskID.ToString();
        if (!PlayerPrefs.HasKey(key))
            SavePassTask(nPassTaskID, 0);
        int a = PlayerPrefs.GetInt(key);
        return a;
    }

    //Save Task Item state in Pass Task
    public void SavePassTaskItemState(int nPassTaskID, int taskIndex, int value)
    {
        string key = "PassTask" + nPassTaskID.ToString() + "_Item_" + taskIndex.ToString();
        PlayerPrefs.SetInt(key, value);
    }

    //Get Task Item state in Pass Task
    public int GetPassTaskItemState(int nPassTaskID, int taskIndex)
    {
        string key = "PassTask" + nPassTaskID.ToString() + "_Item_" + taskIndex.ToString();
        if (!PlayerPrefs.HasKey(key))
            SavePassTaskItemState(nPassTaskID, taskIndex, 0);
        int a = PlayerPrefs.GetInt(key);
        return a;
    }

    //Save Achievement Task state 
    public void SaveAchievementState(int achievementID, int value)
    {
        string key = "Achievement_" + achievementID.ToString();
        PlayerPrefs.SetInt(key, value);
    }

    //Get achievement state
    public int GetAchievementState(int achievementID)
    {
        string key = "Achievement_" + achievementID.ToString();
        if (!PlayerPrefs.HasKey(key))
            SaveAchievementState(achievementID, 0);
        int a = PlayerPrefs.GetInt(key);
        return a;
    }

    //Save achievepment number
    public void SaveAchievementNum()
    {
        // Each call adds exactly one; the argument-free form means it is a counter, not a setter,
        // so calling it twice for one achievement counts it twice.
        string key = "Achievement_Num";
        int num = GetAchievementNum();
        PlayerPrefs.SetInt(key, (num+1));
    }

    //Get achievepment number
    public int GetAchievementNum()
    {
        string key = "Achievement_Num";
        if (!PlayerPrefs.HasKey(key))
            PlayerPrefs.SetInt(key, 0);
        return PlayerPrefs.GetInt(key);
    }


    //Save task completion number
    public void SaveTaskCompletionNum(int taskID, int value)
    {
        string key = "TaskCompletionNum_" + taskID.ToString();
        PlayerPrefs.SetInt(key, value);
    }

    //Get task completion number
    public int GetTaskCompletionNum(int taskID)
    {
        // Builds the same key string as SaveTaskCompletionNum through implicit int-to-string
        // concatenation.
        string key = "TaskCompletionNum_" + taskID;
        if (!PlayerPrefs.HasKey(key))
            PlayerPrefs.SetInt(key, 0);
        return PlayerPrefs.GetInt(key);
    }

    //Save Pass Task Item completion number
    public void SavePassTaskItemNum(int nPassTaskID, int taskIndex, int value)
    {
        string key = "PassTaskCompletion" + nPassTaskID.ToString() + "_Item_" + taskIndex.ToString();
        PlayerPrefs.SetInt(key, value);
    }
    
    //Get Task Item completion number in Pass Task
    public int GetPassTaskItemNum(int nPassTaskID, int taskIndex)
    {
        string key = "PassTaskCompletion" + nPassTaskID.ToString() + "_Item_" + taskIndex.ToString();
        if (!PlayerPrefs.HasKey(key))
            SavePassTaskItemNum(nPassTaskID, taskIndex, 0);
        int a = PlayerPrefs.GetInt(key);
        return a;
    }

    public static void SetViewport(float fWidth, float fHeight)
    {
        float rw = Screen.width;
        float rh = Screen.height;
        float tw = fWidth;
        float th = fHeight;
        float nx = 0f;
        float ny = 0f;
        float sx = 1f;
        float sy = 1f;

        // Compares target and screen aspect ratios, working out a letterbox (sy below 1) or
        // pillarbox (sx below 1) rect centred by ny or nx. For example, a 16:9 target on a 4:3
        // screen gives sy = 0.75 and ny = 0.125.
        if (tw / th > rw / rh)
        {
            sx = 1f;
            sy = th * rw / tw / rh;
            ny = (1f - sy) / 2f;
        }
        else if (tw / th < rw / rh)
        {
            sy = 1f;
            sx = tw * rh / th / rw;
            nx = (1f - sx) / 2f;
        }

        for (int i = 0; i < Camera.allCameras.Length; i++)
        {
            Camera a = Camera.allCameras[i];
            a.rect = new Rect(nx, ny, sx, sy);
        }
    }

    public bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }



    //Save Display Indicator
    public void SaveDisplayIndicator(string value)
    {
        // The indicator string only grows: a value is appended only when it is not already a
        // substring. A short value contained in a longer earlier one is therefore treated as
        // present.
        if (!PlayerPrefs.HasKey("DisplayIndicator"))
        {
            PlayerPrefs.SetString("DisplayIndicator", value);
        }
        else
        {
            string str = PlayerPrefs.GetString("DisplayIndicator");
            if (!str.Contains(value))
            {
                PlayerPrefs.SetString("DisplayIndicator", str + value);
            }
        }
    }


    //Get Display Indicator
    public string GetDisplayIndicator()
    {
        string key = "DisplayIndicator";
        if (!PlayerPrefs.HasKey(key))
            SaveDisplayIndicator(string.Empty);
        string a = PlayerPrefs.GetString("DisplayIndicator");
        return a;
    }


    //Check if it's the first time to play game
    public bool IsFirstTimePlay()
    {
        string key = "FirstTimePlay";
        // The key's presence is the only flag; the stored string is never read.
        return !PlayerPrefs.HasKey(key);
    }

    //Save whether it's the first time to play the game
    public void SaveFirstTimePlay()
    {
        PlayerPrefs.SetString("FirstTimePlay", "FirstTimePlay");
    }

    //Save the operation of data syn with server query/update
    public void SaveUpdateOP(Common.HTTP_OPERATION operation, int value)
    {
        // The enum's name, not its number, forms the key, so renaming an enum member orphans the
        // saved value.
        string key = "DATA_OPERATION_" + operation;
        PlayerPrefs.SetInt(key, value);
    }

    //Get the operation of data syn with server query/update
    public int GetUpdateOP(Common.HTTP_OPERATION operation)
    {
        string key = "DATA_OPERATION_" + operation;
        if (!PlayerPrefs.HasKey(key))
            SaveUpdateOP(operation, 0);
        int a = PlayerPrefs.GetInt(key);
        return a;
    }

    //Save the flag form server that whether we should synchronize the data to server
    public void SaveSynServerFlag(string flag)
    {
        string key = "SYN_SERVER_FLAG";
        PlayerPrefs.SetString(key, flag);
    }

    public string GetSynServerFlag()
    {
        string key = "SYN_SERVER_FLAG";
        if (!PlayerPrefs.HasKey(key))
            PlayerPrefs.SetString(key, "N");
        return PlayerPrefs.GetString(key);
    }
    
    //The player id
    public void SavePlayerId(string playerId)
    {
        string key = "PlayerId";
        PlayerPrefs.SetString(key, playerId);
    }

    public string GetPlayerId()
    {
        string key = "PlayerId";
        // Returns null rather than storing a default, so callers must handle a missing id.
        if (!PlayerPrefs.HasKey(key))
            return null;
        return PlayerPrefs.GetString(key);
    }

    //whether it's the first time to update task after installing
    public void SaveIfTaskUpdate(string value)
    {
        string key = "IfTaskUpdate";
        PlayerPrefs.SetString(key, value);
    }

    public string GetIfTaskUpdate()
    {
        string key = "IfTaskUpdate";
        if (!PlayerPrefs.HasKey(key))
            SaveIfTaskUpdate("N");
        return PlayerPrefs.GetString(key);
    }

    //Save prop amount
    public void SaveProp(Common.PROP_TYPE prop, int value)
    {
        // The enum's name forms the key, as with the update-operation keys.
        string key = "PROP_TYPE_" + prop;
        PlayerPrefs.SetInt(key, value);
    }

    //Get prop amount
    public int GetProp(Common.PROP_TYPE prop)
    {
        string key = "PROP_TYPE_" + prop;
        if (!PlayerPrefs.HasKey(key))
            SaveProp(prop, 0);
        return PlayerPrefs.GetInt(key);
    }

    //Save ranking
    public void SaveRanking(int value)
    {
        string key = "PLAYER_RANKING";
        PlayerPrefs.SetInt(key, value);
    }

    //Get ranking
    public int GetRanking()
    {
        string key = "PLAYER_RANKING";
        if (!PlayerPrefs.HasKey(key))
            SaveRanking(1);
        return PlayerPrefs.GetInt(key);
    }

    //Save failed http
    public void SaveFailHttp(Common.HTTP_OPERATION operation, int id, int value)
    {
        // Key built from the operation name and id, e.g. "FAIL_HTTP_<name>_3"; -1 is the default
        // read back when nothing has been recorded.
        string key = "FAIL_HTTP_" + operation + "_" + id;
        PlayerPrefs.SetInt(key, value);
    }

    //Get failed http
    public int GetFailHttp(Common.HTTP_OPERATION operation, int id)
    {
        string key = "FAIL_HTTP_" + operation + "_" + id;
        if (!PlayerPrefs.HasKey(key))
            SaveFailHttp(operation, id, -1);
        return PlayerPrefs.GetInt(key);
    }

    //Save user name
    public void SaveUserName(string userName)
    {
        string key = "USER_NAME";
        PlayerPrefs.SetString(key, userName);
    }

    //Get user name
    public string GetUserName()
    {
        string key = "USER_NAME";
        if (!PlayerPrefs.HasKey(key))
            SaveUserName(string.Empty);
        return PlayerPrefs.GetString(key);
    }




}
