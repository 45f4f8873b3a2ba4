/*
 * Shows one modal tip panel and runs an action chosen by the tip currently on screen. Awake finds
 * the panel and its two buttons once, wires both buttons to one click handler and hides the panel.
 * ShowTip or ShowTip2 then set mCurTip and the text, and OnSure or OnCancel read mCurTip to pick
 * an action before hiding again.
 */
using UnityEngine;
using LitJson;

public class GameTipMngr : MonoBehaviour {

	public enum TIP_TYPE
	{
        TIP_NOT_ENOUGH_COIN,
        TIP_NOT_ENOUGH_PANTAO,
        TIP_RMB,
        TIP_ACTIVE_SUCCESS,
        TIP_UPGRADE_SUCCESS,
        TIP_BUY_SUCCESS,
        TIP_ACTIVE_FAIL_NO_INTERNET,
        TIP_UPGRADE_FAIL_NO_INTERNET,
        TIP_MAIL_FAIL_NO_INTERNET,
        TIP_NEW_VERSION,
        TIP_TASK_FAIL_NO_INTERNET,
        TIP_LOG_OUT,
        TIP_NONE
	}

	//Single mode
	public static GameTipMngr G_GameTipMngr = null;
	public static GameTipMngr GetSingleton(){return G_GameTipMngr;}

	private GameObject _tipObj;
	private GameObject _ensureBtn;
    private GameObject _cancelBtn;

    /// <summary>
    /// Indexed by (int)TIP_TYPE, so entries must stay in enum order; TIP_NONE has no entry and is
    /// turned away before indexing.
    /// </summary>
    private string[] _tipWords = new string[]
    {
        "金币不足，前往商店获取更多金币！",
        "蟠桃不足，前往商店获取更多蟠桃！",
        "人民币购买！",
        "激活成功！",
        "升级成功！",
        "购买成功！",
        "激活失败，请确认是否网络正常！",
        "升级失败，请确认是否网络正常！",
        "领取邮件失败，请确认是否网络正常！",
        "游戏有新版本，是否下载？",
        "领取任务奖励失败，请确认是否网络正常！",
        "是否要退出游戏？"
    };

	public TIP_TYPE mCurTip = TIP_TYPE.TIP_NONE;

	void Awake()
    {
		if(G_GameTipMngr==null)
			G_GameTipMngr = this;

		// The panel must be active and named "TipBg" when Awake runs, since GameObject.Find skips
		// inactive objects; caching the buttons keeps them reachable after the panel is hidden.
		_tipObj = GameObject.Find("TipBg");	
		_ensureBtn = _tipObj.transform.FindChild("YesBtn").gameObject;
        _cancelBtn = _tipObj.transform.FindChild("CancelBtn").gameObject;
		UIEventListener.Get(_ensureBtn).onClick = OnBtnClick;
        UIEventListener.Get(_cancelBtn).onClick = OnBtnClick;
		HideTip();
	}

	public void ShowTip(TIP_TYPE type)
    {
        mCurTip = type;

        if (type == TIP_TYPE.TIP_NONE)
        {
            _tipObj.SetActive(false);
            return;
        }

        _tipObj.transform.FindChild("Words").GetComponent<UILabel>().text = _tipWords[(int)type];
        _tipObj.SetActive(true);

        // Two-button layout mirrors cancel and confirm at x = 90 and x = -90; ShowTip2 moves
        // confirm to x = 0, so this reset is needed.
        _cancelBtn.transform.localPosition = new Vector3(90.0f, -119.0f, 0.0f);
        _ensureBtn.transform.localPosition = new Vector3(-90.0f, -119.0f, 0.0f);
        _cancelBtn.SetActive(true);
        _ensureBtn.SetActive(true);
	}


    public void ShowTip2(GameTipMngr.TIP_TYPE type)
    {
        mCurTip = type;


        if (type == TIP_TYPE.TIP_NONE)
        {
            _tipObj.SetActive(false);
            return;
        }

        _tipObj.transform.FindChild("Words").GetComponent<UILabel>().text = _tipWords[(int)type];
        _tipObj.SetActive(true);


        // Confirm is centred because cancel is hidden; a later ShowTip restores both positions.
        _ensureBtn.transform.localPosition = new Vector3(0, -119.0f, 0.0f);
        _cancelBtn.SetActive(false);
        _ensureBtn.SetActive(true);
    }
	
	/// <summary>
	/// Going through ShowTip also returns mCurTip to TIP_NONE, so a later click finds no stale tip.
	/// </summary>
	public void HideTip(){ ShowTip(TIP_TYPE.TIP_NONE);}
	
	public void ShowTest(){
		ShowTip(TIP_TYPE.TIP_NOT_ENOUGH_COIN);
	}

    protected void OnBtnClick(GameObject go)
    {
        // The click sound is skipped when either singleton is missing, but the button action still
        // runs.
        if (AudioManager.GetSingleton() != null && GameUIMngr.GetSingleton() != null)
        {
            AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, GameUIMngr.GetSingleton().audioSourceCommon);
        }

        // Names must match the children looked up in Awake; any other object does nothing.
        switch (go.name)
        {
            case "YesBtn":
                OnSure();
                break;
            case "CancelBtn":
                OnCancel();
                break;
            default:
                break;
        }
    }

    public void OnSure()
    {
        switch (mCurTip)
        {
            case TIP_TYPE.TIP_NOT_ENOUGH_COIN:
                GameUIMngr.GetSingleton().ShowStorePanel();
                break;
            case TIP_TYPE.TIP_NOT_ENOUGH_PANTAO:
                GameUIMngr.GetSingleton().ShowStorePanel();
                break;
            case TIP_TYPE.TIP_RMB:
                break;
            case TIP_TYPE.TIP_LOG_OUT:
                PlatformSupport.QuitGame();
                break;
            case TIP_TYPE.TIP_NEW_VERSION:
                HttpService.GetSingleton().DownloadVersion();
                break;
            case TIP_TYPE.TIP_ACTIVE_SUCCESS:
            case TIP_TYPE.TIP_UPGRADE_SUCCESS:
            case TIP_TYPE.TIP_BUY_SUCCESS:
                HideTip();
                break;
            default:
                break;
        }

        // Runs after the switch because HideTip resets mCurTip to TIP_NONE; hiding first would
        // send every case to default.
        HideTip();
    }

    public void OnCancel()
    {
        switch (mCurTip)
        {
            case TIP_TYPE.TIP_NEW_VERSION:
                //Allow into game
                Loading.isLoaded = true;
                break;
        }

        HideTip();
    }
}
