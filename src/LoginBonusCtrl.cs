/*
 * Runs a once-per-day login bonus panel. On startup it reads the server day and updates the stored
 * count of days logged in this month. If today has not been handled yet and a server cookie
 * exists, it fills a grid of 11 columns by 3 rows and shows it. A count n maps to column (n-1)/3
 * and row (n-1)%3: row 0 grants PanTao, row 1 coins and row 2 a per-round item from the static
 * tables. Claiming records the cell through DataReadWrite, grants the reward and swaps the grid
 * for a result dialog, whose KnowBtn hides the panel. Start, ShowLoginPanel and the click handler
 * share the parsed date and mRound, so the panel must be filled before a claim.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Expects to sit on the panel root that has BlackBg, LoginBonus and LoginBonusGet children and a
/// UIPanel component, because SetPanelShow looks them up on its own transform.
/// </summary>
public class LoginBonusCtrl : MonoBehaviour {

    /// <summary>
    /// UI handles are found by scene path in Init, and every later method assumes they are
    /// non-null.
    /// </summary>
    GameObject mGridPrizeObj = null;
    GameObject mTitleObj = null;
    GameObject mGetPrizeBtn = null;
    GameObject mBonusGetDialog = null;
    GameObject mGetPrizeKnowBtn = null;

    /// <summary>
    /// The server day is parsed once in Start and reused by the claim button, so the claim is
    /// recorded under the year and month that opened the panel.
    /// </summary>
    int mYear;
    int mMonth;
    int mDay;

    /// <summary>
    /// ShowLoginPanel sets this to a value from 1 to 4, and it is used minus one as the row into
    /// the item tables when claiming; it stays 0 until ShowLoginPanel runs.
    /// </summary>
    int mRound; // 第几轮福利


    /// <summary>
    /// Selects which branch of ShowBonus fills the result dialog; only BONUS_OTHER has its reward
    /// granted inside ShowBonus.
    /// </summary>
    private enum BONUS_TYPE
    {
        BONUS_PANTAO,
        BONUS_COINS,
        BONUS_OTHER
    }
    /// <summary>
    /// Per-column amounts filled by Init. The length of 11 must match the grid's column count,
    /// because ShowLoginPanel indexes these arrays by grid child position.
    /// </summary>
    int[] mPanTaoBonus = new int[11];
    int[] mCoins = new int[11];


    /// <summary>
    /// Parallel lists with one entry per grid column: mPrize0Array holds each column's
    /// EverydayBonus1 cell (PanTao), mPrize1Array its EverydayBonus2 cell (coins) and mPrize2Array
    /// its EverydayBonus3 cell (item).
    /// </summary>
    private System.Collections.ArrayList mPrize0Array = new System.Collections.ArrayList();    // 0星福利
    private System.Collections.ArrayList mPrize1Array = new System.Collections.ArrayList();    // 1星福利
    private System.Collections.ArrayList mPrize2Array = new System.Collections.ArrayList();    // 2

    // 奖品
    static string[][] mBonus = new string[][]{  new string[]{ "筋斗云", "保护罩", "筋斗云", "金刚镯", "筋斗云", "定身符", "LV:1主角：小白", "保护罩", "筋斗云", "金刚镯", "筋斗云" },
                                                new string[]{ "筋斗云", "保护罩", "筋斗云", "金刚镯", "筋斗云", "定身符", "LV:1主角：小白", "保护罩", "筋斗云", "金刚镯", "筋斗云" },
                                                new string[]{ "筋斗云", "保护罩", "筋斗云", "金刚镯", "筋斗云", "定身符", "LV:1主角：小白", "保护罩", "筋斗云", "金刚镯", "筋斗云" }, 
                                                new string[]{ "筋斗云", "保护罩", "筋斗云", "金刚镯", "筋斗云", "定身符", "LV:1主角：小白", "保护罩", "筋斗云", "金刚镯", "筋斗云" } };
    /// <summary>
    /// Four rounds by eleven columns, matching mBonus and mBonusPicName. The value is only shown as
    /// the number in the dialog, since ShowBonus grants one unit whatever it says.
    /// </summary>
    static int[][] mBonusNum = new int[][]{ new int[]{ 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 },
                                            new int[]{ 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 },
                                            new int[]{ 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 },
                                            new int[]{ 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 } };
    /// <summary>
    /// These names are built from the enum names, so ShowBonus can turn a picture name back into
    /// the prop type with Enum.Parse.
    /// </summary>
    static string picBaohuzhao = Common.PROP_TYPE.PROP_BAOHUZHAO.ToString();
    static string picJinggangzhuo = Common.PROP_TYPE.PROP_JINGGANGZHUO.ToString();
    static string picDingshenfu = Common.PROP_TYPE.PROP_DINGSHENFU.ToString();
    /// <summary>
    /// ShowBonus compares PicName with these names to pick the grant, and a name that matches none
    /// of them shows the dialog without granting anything.
    /// </summary>
    static string picJindouyun = "Jindouyun";
    static string picXiabai = "baigujing";
    /// <summary>
    /// Sprite names per round and column; which of the names above an entry equals decides what
    /// ShowBonus grants.
    /// </summary>
    static string[][] mBonusPicName = new string[][]{   new string[]{ picJindouyun, picBaohuzhao, picJindouyun, picJinggangzhuo, picJindouyun, picDingshenfu, picXiabai, picBaohuzhao, picJindouyun, picJinggangzhuo, picJindouyun },
                                                        new string[]{ picJindouyun, picBaohuzhao, picJindouyun, picJinggangzhuo, picJindouyun, picDingshenfu, picXiabai, picBaohuzhao, picJindouyun, picJinggangzhuo, picJindouyun },
                                                        new string[]{ picJindouyun, picBaohuzhao, picJindouyun, picJinggangzhuo, picJindouyun, picDingshenfu, picXiabai, picBaohuzhao, picJindouyun, picJinggangzhuo, picJindouyun }, 
                                                        new string[]{ picJindouyun, picBaohuzhao, picJindouyun, picJinggangzhuo, picJindouyun, picDingshenfu, picXiabai, picBaohuzhao, picJindouyun, picJinggangzhuo, picJindouyun } };

    /// <summary>
    /// Init runs in Awake because GameObject.Find only returns active objects, and SetPanelShow
    /// later deactivates the children it looks up.
    /// </summary>
    void Awake()
    {
        Init();
    }

	IEnumerator Start () 
    {
        // Resumes at the end of the first frame, so the server day and stored data are read only
        // after that frame's other updates have run.
        yield return new WaitForEndOfFrame();

        string curServerDay = DataReadWrite.GetSingleton().GetCurServerDay();

        // Expects a yyyyMMdd string. A shorter or non-numeric value makes Substring or int.Parse
        // throw, and the coroutine then stops before the panel state is set.
        mYear = int.Parse(curServerDay.Substring(0,4));
        mMonth = int.Parse(curServerDay.Substring(4,2));
        mDay = int.Parse(curServerDay.Substring(6,2));

        // This must run before SaveCurLoginDay below, because it compares today with the stored
        // last login day. Saving first would make today look already counted, so the streak would
        // never grow. Without a server login the day is not recorded, so the count is left alone.
        if (HttpService.cookie != null)
        {
            LoginDaysCtrl(mYear, mMonth, mDay, _getDateNum(mYear, mMonth));
        }

        int nLoginDays = DataReadWrite.GetSingleton().GetSeqLoginDays();
        int nBonusIndex = (nLoginDays-1) / 3;
        int nBonusType = (nLoginDays-1) % 3;

        System.DateTime today = new System.DateTime(mYear, mMonth, mDay);

        // 今天已登入过或未登录服务器
        if(DataReadWrite.GetSingleton().GetLastLoginDay() == curServerDay || HttpService.cookie == null) 
        {
            // Hidden panel: a second start on the same day or an offline start cannot reach the
            // claim from here.
            SetPanelShow(false);
        } 
        else 
        {
            // Today is marked as handled before the panel appears, so a restart after this point
            // will not reopen the panel even if the reward was never claimed.
            DataReadWrite.GetSingleton().SaveCurLoginDay(mYear, mMonth, mDay);

            // 转换为今天授予的福利
            ShowLoginPanel(mYear, mMonth, mDay);
            SetPanelShow(true);
            UnityEngine.Debug.Log("reset daily task!");
            // 清除每日任务
            DataLogic.ResetDailyTask();
        }
    }

    // Initialize.
    void Init()
    {
        // 福利盘桃
        for (int i = 0; i < mPanTaoBonus.Length; ++i)
        {
            // Cycles 200, 300, 400 across columns: column 0 gives 200, column 4 gives 300 (4%3 =
            // 1) and column 10 gives 300.
            mPanTaoBonus[i] = 200 + (i % 3) * 100;
        }
        // 福利金币
        for (int i = 0; i < mCoins.Length; ++i)
        {
            // Coins follow the same cycle of 10, 15 and 20, so column 5 gives 20 (5%3 = 2).
            mCoins[i] = 10 + (i % 3) * 5;
        }

        // If this object is missing or inactive, Find returns null and the loop below throws.
        mGridPrizeObj = GameObject.Find("LoginBonusPanel/LoginBonus/GridPrize");

        // Each grid child is one column and must contain EverydayBonus1 to EverydayBonus3. Column
        // order is the order of the children, and ShowLoginPanel needs at least 11 of them.
        for(int i=0; i<mGridPrizeObj.transform.childCount; ++i) 
        {
            Transform tsf = mGridPrizeObj.transform.GetChild(i);
            GameObject prizeObj = tsf.FindChild("EverydayBonus1").gameObject;
            mPrize0Array.Add(prizeObj);
            prizeObj = tsf.FindChild("EverydayBonus2").gameObject;
            mPrize1Array.Add(prizeObj);
            prizeObj = tsf.FindChild("EverydayBonus3").gameObject;
            mPrize2Array.Add(prizeObj);
        }
        mTitleObj = GameObject.Find("LoginBonusPanel/LoginBonus/Title");
        mGetPrizeBtn = GameObject.Find("LoginBonusPanel/LoginBonus/GetLoginBonusBtn");
        // Both buttons share onGetBonusBtnClick, which tells them apart by GameObject name.
        UIEventListener.Get(mGetPrizeBtn).onClick = onGetBonusBtnClick;

        mBonusGetDialog = GameObject.Find("LoginBonusPanel/LoginBonusGet");
        mGetPrizeKnowBtn = GameObject.Find("LoginBonusPanel/LoginBonusGet/KnowBtn");
        UIEventListener.Get(mGetPrizeKnowBtn).onClick = onGetBonusBtnClick;
    }

    /// <summary>
    /// Returns the number of days in the month. Under the leap rule (divisible by 4 and not by 100,
    /// or divisible by 400), 1900 gives 28 for February and 2000 gives 29. nMonth must be 1 to 12
    /// or the array index throws.
    /// </summary>
    int _getDateNum(int nYear, int nMonth)
    {
        // 按顺序每个月日期统计
        int[] _arrData = new int[]{31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31};
        // 判断闰年二月
        if((nYear%4==0&&nYear%100!=0)||(nYear%400==0))
        {
            _arrData[1] = 29;
        }
        return _arrData[nMonth-1];
    }

    /// <summary>
    /// Clears every cell's toggle and AlreadyGet mark on screen. It then stores year and month 0
    /// for every row and column, which drops all claim records for the grid.
    /// </summary>
    public void ResetBonusGet()
    {
        for (int i = 0; i < mPrize0Array.Count;++i )
        {
            (mPrize0Array[i] as GameObject).GetComponent<UIToggle>().value = false;
            (mPrize0Array[i] as GameObject).transform.FindChild("AlreadyGet").gameObject.SetActive(false);
            (mPrize1Array[i] as GameObject).GetComponent<UIToggle>().value = false;
            (mPrize1Array[i] as GameObject).transform.FindChild("AlreadyGet").gameObject.SetActive(false);
            (mPrize2Array[i] as GameObject).GetComponent<UIToggle>().value = false;
            (mPrize2Array[i] as GameObject).transform.FindChild("AlreadyGet").gameObject.SetActive(false);
        }
        for (int i = 0; i < mPrize0Array.Count; ++i )
        {
            DataReadWrite.GetSingleton().SaveEveryDaybonus(0, i, 0, 0);
            DataReadWrite.GetSingleton().SaveEveryDaybonus(1, i, 0, 0);
            DataReadWrite.GetSingleton().SaveEveryDaybonus(2, i, 0, 0);
        }
    }

    // 每日福利计数
    // nAllDaysNum 代表当月的所有天数
    public void LoginDaysCtrl(int nYear, int nMonth, int nDay, int nAllDaysNum)
    {

        // Days left in the month including today: on day 28 of a 30-day month this is 30 - 28 + 1
        // = 3.
        int nNeedDaysNum = nAllDaysNum - nDay + 1;
        mTitleObj.transform.FindChild("BonusTipTextDown").FindChild("Num").GetComponent<UILabel>().text = nNeedDaysNum.ToString();

        // Counts distinct days logged in within the current month rather than strictly consecutive
        // days, because any new day in the same month adds one even after a gap.
        int nGetBonusDays = DataReadWrite.GetSingleton().GetSeqLoginDays();
        // A stored count of zero means no count exists yet, so today starts at 1.
        if(nGetBonusDays == 0)
        {
            nGetBonusDays = 1;
            DataReadWrite.GetSingleton().SaveSeqLoginDays(1);

        } 
        else 
        {
            System.DateTime theday = new System.DateTime(nYear, nMonth, nDay);
            string sTheday = theday.ToString("yyyyMMdd");
            // Compares only the yyyyMM prefix with the stored last login day, so that string must
            // have at least six characters.
            if(sTheday.Substring(0,6) == DataReadWrite.GetSingleton().GetLastLoginDay().Substring(0,6)) 
            {
                // In the same month a new day adds one (a count of 4 becomes 5), while the same
                // day leaves the count unchanged, so a second call on one day does not count
                // twice.
                if(sTheday != DataReadWrite.GetSingleton().GetLastLoginDay()) 
                {
                    ++nGetBonusDays;
                }   
            } 
            else 
            {
                // In a new month the count restarts at 1 and all claim records are cleared, which
                // starts a fresh grid each month.
                nGetBonusDays = 1;
                ResetBonusGet();
            }
            DataReadWrite.GetSingleton().SaveSeqLoginDays(nGetBonusDays);
        }
        mTitleObj.transform.FindChild("BonusTipTextUp").FindChild("Num").GetComponent<UILabel>().text = nGetBonusDays.ToString();
    }

    // 显示累积登录福利领取情况
    public void ShowEveryDayBonusList()
    {
        // The first pass draws every cell from storage. "00" is read as unclaimed and only hides
        // the AlreadyGet mark; any other value dims the background and picture to half alpha and
        // shows the mark. Toggles are switched off everywhere so that the pass below can highlight
        // one cell.
        for (int i = 0; i < mPrize0Array.Count; ++i) 
        {
            if(DataReadWrite.GetSingleton().GetEveryDaybonus(0, i) == "00") 
            {
                (mPrize0Array[i] as GameObject).GetComponent<UIToggle>().value = false;
                (mPrize0Array[i] as GameObject).transform.FindChild("AlreadyGet").gameObject.SetActive(false);
            } 
            else 
            {
                (mPrize0Array[i] as GameObject).GetComponent<UIToggle>().value = false;
                (mPrize0Array[i] as GameObject).transform.FindChild("Background").GetComponent<UISprite>().alpha = 0.5f;
                (mPrize0Array[i] as GameObject).transform.FindChild("BonusPicPanTao").GetComponent<UISprite>().color = new Color(1,1,1,0.5f);
                (mPrize0Array[i] as GameObject).transform.FindChild("AlreadyGet").gameObject.SetActive(true);
            }

            if(DataReadWrite.GetSingleton().GetEveryDaybonus(1, i) == "00") 
            {
                (mPrize1Array[i] as GameObject).GetComponent<UIToggle>().value = false;
                (mPrize1Array[i] as GameObject).transform.FindChild("AlreadyGet").gameObject.SetActive(false);
            } 
            else 
            {
                (mPrize1Array[i] as GameObject).GetComponent<UIToggle>().value = false;
                (mPrize1Array[i] as GameObject).transform.FindChild("Background").GetComponent<UISprite>().alpha = 0.5f;
                (mPrize1Array[i] as GameObject).transform.FindChild("BonusPicPanTao").GetComponent<UISprite>().color = new Color(1,1,1,0.5f);
                (mPrize1Array[i] as GameObject).transform.FindChild("AlreadyGet").gameObject.SetActive(true);
            }

            if(DataReadWrite.GetSingleton().GetEveryDaybonus(2, i) == "00") 
            {
                (mPrize2Array[i] as GameObject).GetComponent<UIToggle>().value = false;
                (mPrize2Array[i] as GameObject).transform.FindChild("AlreadyGet").gameObject.SetActive(false);
            } 
            else 
            {
                (mPrize2Array[i] as GameObject).GetComponent<UIToggle>().value = false;
                (mPrize2Array[i] as GameObject).transform.FindChild("Background").GetComponent<UISprite>().alpha = 0.5f;
                (mPrize2Array[i] as GameObject).transform.FindChild("BonusPicPanTao").GetComponent<UISprite>().color = new Color(1,1,1,0.5f);
                (mPrize2Array[i] as GameObject).transform.FindChild("AlreadyGet").gameObject.SetActive(true);
            }
        }

        // 当天应该领取的福利显示
        int nWeek = (DataReadWrite.GetSingleton().GetSeqLoginDays()-1) / 3;
        // Today's cell: a count of 7 gives column (7-1)/3 = 2 and row (7-1)%3 = 0, the PanTao cell
        // of column 2.
        int nIndex = (DataReadWrite.GetSingleton().GetSeqLoginDays()-1) % 3;
        // An unclaimed cell gets its toggle switched on as the highlight, while a claimed one gets
        // the same dimmed look as in the first pass.
        if(DataReadWrite.GetSingleton().GetEveryDaybonus(nIndex, nWeek) == "00") 
        {   // 没有领取
            switch(nIndex) 
            {
                case 0:
                (mPrize0Array[nWeek] as GameObject).GetComponent<UIToggle>().value = true;
                (mPrize0Array[nWeek] as GameObject).transform.FindChild("AlreadyGet").gameObject.SetActive(false);
                    break;
                case 1:
                (mPrize1Array[nWeek] as GameObject).GetComponent<UIToggle>().value = true;
                    (mPrize1Array[nWeek] as GameObject).transform.FindChild("AlreadyGet").gameObject.SetActive(false);
                    break;
                case 2:
                (mPrize2Array[nWeek] as GameObject).GetComponent<UIToggle>().value = true;
                    (mPrize2Array[nWeek] as GameObject).transform.FindChild("AlreadyGet").gameObject.SetActive(false);
                    break;
            }
        }
        else 
        {   // 已经领取
            switch(nIndex) 
            {
                case 0:
                    (mPrize0Array[nWeek] as GameObject).GetComponent<UIToggle>().value = false;
                    (mPrize0Array[nWeek] as GameObject).transform.FindChild("Background").GetComponent<UISprite>().alpha = 0.5f;
                    (mPrize0Array[nWeek] as GameObject).transform.FindChild("BonusPicPanTao").GetComponent<UISprite>().color = new Color(1,1,1,0.5f);
                    (mPrize0Array[nWeek] as GameObject).transform.FindChild("AlreadyGet").gameObject.SetActive(true);
                    break;
                case 1:
                    (mPrize1Array[nWeek] as GameObject).GetComponent<UIToggle>().value = false;
                    (mPrize1Array[nWeek] as GameObject).transform.FindChild("Background").GetComponent<UISprite>().alpha = 0.5f;
                    (mPrize1Array[nWeek] as GameObject).transform.FindChild("BonusPicPanTao").GetComponent<UISprite>().color = new Color(1,1,1,0.5f);
                    (mPrize1Array[nWeek] as GameObject).transform.FindChild("AlreadyGet").gameObject.SetActive(true);
                    break;
                case 2:
                    (mPrize2Array[nWeek] as GameObject).GetComponent<UIToggle>().value = false;
                    (mPrize2Array[nWeek] as GameObject).transform.FindChild("Background").GetComponent<UISprite>().alpha = 0.5f;
                    (mPrize2Array[nWeek] as GameObject).transform.FindChild("BonusPicPanTao").GetComponent<UISprite>().color = new Color(1,1,1,0.5f);
                    (mPrize2Array[nWeek] as GameObject).transform.FindChild("AlreadyGet").gameObject.SetActive(true);
                    break;
            }
        }
    }

    // 显示福利面板信息
    public void ShowLoginPanel(int nYear, int nMonth, int nDay)
    {
        // In Start this runs after SaveCurLoginDay, so it compares the month being shown with the
        // day just stored.
        CheckBonusReset(nYear, nMonth);
        // 该福利开始月份
        int nFirstPlayMonth = DataReadWrite.GetSingleton().GetFirstPlayMonth(nMonth);

        // 确定当前轮次
        int nCurMonth = (nMonth-nFirstPlayMonth+12) % 12;
        // The round cycles through 1 to 4 by months since the first play month: a first month of
        // 11 and a current month of 2 give (2-11+12)%12 = 3, and then 3%4+1 = 4.
        int nCurRound = nCurMonth % 4 + 1;

        // Kept for GetTodayLoginPrize, which indexes mBonus, mBonusNum and mBonusPicName with
        // mRound-1.
        mRound = nCurRound;

        int nDateNum = _getDateNum(nYear, nMonth);
        // Hides the cells for days the month lacks. Column 10, row 0 is day 31, so a 31-day month
        // hides only days 32 and 33. A 28-day month also hides column 9, rows 1 and 2, which are
        // days 29 and 30.
        if(nDateNum == 31) 
        {
            (mPrize1Array[10] as GameObject).SetActive(false);
            (mPrize2Array[10] as GameObject).SetActive(false);
        } 
        else if(nDateNum == 30) 
        {
            (mPrize0Array[10] as GameObject).SetActive(false);
            (mPrize1Array[10] as GameObject).SetActive(false);
            (mPrize2Array[10] as GameObject).SetActive(false);
        } 
        else if(nDateNum == 29) 
        {
            (mPrize0Array[10] as GameObject).SetActive(false);
            (mPrize1Array[10] as GameObject).SetActive(false);
            (mPrize2Array[10] as GameObject).SetActive(false);
            (mPrize2Array[9] as GameObject).SetActive(false);
        } 
        else if(nDateNum == 28) 
        {   // 2月份
            (mPrize0Array[10] as GameObject).SetActive(false);
            (mPrize1Array[10] as GameObject).SetActive(false);
            (mPrize2Array[10] as GameObject).SetActive(false);
            (mPrize1Array[9] as GameObject).SetActive(false);
            (mPrize2Array[9] as GameObject).SetActive(false);
        }

        // Fills labels and sprites for every column, hidden ones included. Rows 0 and 1 use the
        // per-column amounts, and row 2 uses the current round's item name and sprite.
        for ( int i = 0; i < mPrize0Array.Count; ++i)
        {
            Transform tsfLoginBonus = (mPrize0Array[i] as GameObject).transform;
            tsfLoginBonus.FindChild("BonusDisp").GetComponent<UILabel>().text = "数量" + mPanTaoBonus[i].ToString();
            tsfLoginBonus.FindChild("BonusPicPanTao").GetComponent<UISprite>().spriteName = "PanTaoBg";
            
            tsfLoginBonus = (mPrize1Array[i] as GameObject).transform;
            tsfLoginBonus.FindChild("BonusDisp").GetComponent<UILabel>().text = "数量" + mCoins[i].ToString();
            tsfLoginBonus.FindChild("BonusPicPanTao").GetComponent<UISprite>().spriteName = "CoinBg";

            tsfLoginBonus = (mPrize2Array[i] as GameObject).transform;
            tsfLoginBonus.FindChild("BonusDisp").GetComponent<UILabel>().text = mBonus[nCurRound-1][i];
            tsfLoginBonus.FindChild("BonusPicPanTao").GetComponent<UISprite>().spriteName = mBonusPicName[nCurRound-1][i];
        }
        // Claim state and today's highlight are applied after the labels and sprites are set.
        ShowEveryDayBonusList();
    }

    // 检测是否新的月份，是则重置已领取福利
    public void CheckBonusReset(int nYear, int nMonth)
    {
        string sLastLoginDay = DataReadWrite.GetSingleton().GetLastLoginDay();
        // Keeps the first six characters, the yyyyMM part, for comparison with the month being
        // shown.
        string sLoginMonth = sLastLoginDay.Remove(6);

        // Day 1 is used because only the year and month are formatted.
        System.DateTime theday = new System.DateTime(nYear, nMonth, 1);
        string sTheday = theday.ToString("yyyyMM");

        if(sLoginMonth != sTheday) 
        {
            ResetBonusGet();
        }
    }

    // 界面显示
    public void SetPanelShow(bool isShow)
    {
        // Looks the children up on this object's own transform, so the component must sit on the
        // panel root.
        GameObject bg = transform.FindChild("BlackBg").gameObject;
        bg.SetActive(isShow);
        GameObject tBonus = transform.FindChild("LoginBonus").gameObject;
        tBonus.SetActive(isShow);
        GameObject tBonusGet = transform.FindChild("LoginBonusGet").gameObject;
        tBonusGet.SetActive(isShow);
        // The result dialog is left hidden whatever isShow is.
        mBonusGetDialog.SetActive(false);
        gameObject.GetComponent<UIPanel>().enabled = isShow;
    }

    // 领取当日登录福利
    public void GetTodayLoginPrize(int nYear, int nMonth, int nDay)
    {
        // Holds the login-day count n, which selects the cell at column (n-1)/3 and row (n-1)%3,
        // the same cell ShowEveryDayBonusList highlights.
        int nWeek = DataReadWrite.GetSingleton().GetSeqLoginDays();
        int nWeekTimes = (nWeek-1) / 3;
        int nIndex = (nWeek-1) % 3;
        // The claim is stored before the reward is granted, and only the year and month go into
        // the record; nDay is not used.
        DataReadWrite.GetSingleton().SaveEveryDaybonus(nIndex, nWeekTimes, nYear, nMonth);
        if(0 == nIndex) 
        {
            // For PanTao, ShowBonus only fills the dialog, and the amount is added to the stored
            // total just below before the HUD is refreshed.
            ShowBonus(BONUS_TYPE.BONUS_PANTAO, mPanTaoBonus[nWeekTimes], string.Empty, string.Empty);
            int curPartao = DataReadWrite.GetSingleton().GetPanTao();
            curPartao += mPanTaoBonus[nWeekTimes];
            DataReadWrite.GetSingleton().SavePanTao(curPartao);
            GameUIMngr.GetSingleton().ShowPanTao(curPartao);
            AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.ADD_PEACH, GameUIMngr.GetSingleton().audioSourceCommon);
        } 
        else if(1 == nIndex) 
        {
            ShowBonus(BONUS_TYPE.BONUS_COINS, mCoins[nWeekTimes], string.Empty, string.Empty);
            int curCoin = DataReadWrite.GetSingleton().GetCoin();
            curCoin += mCoins[nWeekTimes];
            DataReadWrite.GetSingleton().SaveCoin(curCoin);
            GameUIMngr.GetSingleton().ShowCoin(curCoin);
            AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.ADD_COIN, GameUIMngr.GetSingleton().audioSourceCommon);
        } 
        else if(2 == nIndex) 
        {
            // For the item row, ShowBonus itself grants the reward, chosen by the picture name for
            // this round and column.
            ShowBonus(BONUS_TYPE.BONUS_OTHER, mBonusNum[mRound-1][nWeekTimes], mBonus[mRound-1][nWeekTimes], mBonusPicName[mRound-1][nWeekTimes]);
        }
    }

    /// <summary>
    /// Swaps the grid for the result dialog. Hiding LoginBonus also hides the claim button inside
    /// it, so the claim cannot be clicked again while the dialog is up.
    /// </summary>
    private void ShowBonus(BONUS_TYPE bonusTyp, int prizeValue, string disp = "", string PicName = "")
    {
        // 上半区
        GameObject loginBonus = transform.FindChild("LoginBonus").gameObject;
        loginBonus.SetActive(false);
        mBonusGetDialog.SetActive(true);

        switch (bonusTyp)
        {
            case BONUS_TYPE.BONUS_PANTAO:
                mBonusGetDialog.transform.FindChild("BonusSpriteBg").FindChild("Sprite").GetComponent<UISprite>().spriteName = "LoginPanTao";
                mBonusGetDialog.transform.FindChild("BonusWords").FindChild("BonusName").GetComponent<UILabel>().text = "蟠桃";
                mBonusGetDialog.transform.FindChild("BonusPic").GetComponent<UISprite>().spriteName = "PanTaoBg";
                break;
            case BONUS_TYPE.BONUS_COINS:
                mBonusGetDialog.transform.FindChild("BonusSpriteBg").FindChild("Sprite").GetComponent<UISprite>().spriteName = "LoginCoins";
                mBonusGetDialog.transform.FindChild("BonusWords").FindChild("BonusName").GetComponent<UILabel>().text = "金币";
                mBonusGetDialog.transform.FindChild("BonusPic").GetComponent<UISprite>().spriteName = "CoinBg";
                break;
            case BONUS_TYPE.BONUS_OTHER:
                mBonusGetDialog.transform.FindChild("BonusWords").FindChild("BonusName").GetComponent<UILabel>().text = disp;
                UnityEngine.Debug.Log(PicName);
                mBonusGetDialog.transform.FindChild("BonusPic").GetComponent<UISprite>().spriteName = PicName;
                // Adds one Jindouyun whatever prizeValue is.
                if(picJindouyun.Equals(PicName)) 
                {
                    int nJinDouYun = DataReadWrite.GetSingleton().GetJinDouYun();
                    DataReadWrite.GetSingleton().SaveJinDouYun(nJinDouYun + 1);
                    mBonusGetDialog.transform.FindChild("BonusSpriteBg").FindChild("Sprite").GetComponent<UISprite>().spriteName = picJindouyun+"_WORD";
                    mBonusGetDialog.transform.FindChild("BonusSpriteBg").FindChild("Sprite").GetComponent<UISprite>().width = 80;
                } 
                else if(picBaohuzhao.Equals(PicName) || picJinggangzhuo.Equals(PicName) || picDingshenfu.Equals(PicName)) 
                {
                    // The parse succeeds because these picture names were built from PROP_TYPE
                    // names, and the stored count of that prop rises by one.
                    Common.PROP_TYPE ePropType = (Common.PROP_TYPE)System.Enum.Parse(typeof(Common.PROP_TYPE), PicName);
                    int nPropNum = DataReadWrite.GetSingleton().GetProp(ePropType);
                    DataReadWrite.GetSingleton().SaveProp(ePropType, nPropNum+1);
                    mBonusGetDialog.transform.FindChild("BonusSpriteBg").FindChild("Sprite").GetComponent<UISprite>().spriteName =  PicName + "_WORD";
                    mBonusGetDialog.transform.FindChild("BonusSpriteBg").FindChild("Sprite").GetComponent<UISprite>().width = 80;
                }
                else if(picXiabai.Equals(PicName))
                {
                    // Unlocks the role through DataReadWrite; no count is involved here.
                    DataReadWrite.GetSingleton().SaveRoleActive(Common.ROLE_TYPE.ROLE_BAIGUJING, true);
                    mBonusGetDialog.transform.FindChild("BonusSpriteBg").FindChild("Sprite").GetComponent<UISprite>().spriteName =  "Xiaobai";
                }
                break;
        }

        // Written for every type, so for items it shows the value from mBonusNum.
        mBonusGetDialog.transform.FindChild("BonusWords").FindChild("BonusValue").GetComponent<UILabel>().text = prizeValue.ToString();
    }


    private void onGetBonusBtnClick(GameObject go)
    {
        // Routes by GameObject name, so renaming either button in the scene leaves it without a
        // handler, and any other name does nothing.
        switch (go.name)
        {
            case "GetLoginBonusBtn":
                GetTodayLoginPrize(mYear, mMonth, mDay);
                break;
            case "KnowBtn":
                // Closes the whole panel; the reward was already granted when the claim button was
                // pressed.
                SetPanelShow(false);
                AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, GameUIMngr.GetSingleton().audioSourceCommon);
                break;
        }
    }

}
