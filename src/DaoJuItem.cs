/*
 * Drives one store row for a DaoJu item: it grays or ungrays the row from the saved active flag,
 * labels the activate and upgrade buttons with their price and currency, and handles clicks on
 * them. StroePanelCtrl sets MaxLevel, ActiveNum, UpgradNum, ActiveType, UpgradeType and Name and
 * then calls SetIndex, which calls GrayItem to redraw. A click spends PanTao or Coin through
 * GameUIMngr, saves the new active flag or level through DataReadWrite, redraws through SetIndex
 * and reports to HttpService. Other activation types go through BillingService, whose answer
 * arrives in OnBillingResult.
 */
using UnityEngine;

public class DaoJuItem : MonoBehaviour {
    public GameObject ActiveBtn;
    public GameObject UpgradeBtn;
    public GameObject DispObj;
    public GameObject Icon;
    public GameObject NameObj;

    /// <summary>
    /// Price to activate, shown on ActiveBtn while the row is gray; UpgradNum is the price of the
    /// next upgrade.
    /// </summary>
    public int ActiveNum;
    /// <summary>
    /// "蟠桃" spends GameUIMngr.PanTao and "金币" spends Coin. An ActiveType of "none" makes the item
    /// active without a purchase, and any other ActiveType goes through BillingService.
    /// </summary>
    public string ActiveType;
    public string UpgradeType;
    public string Name;

    /// <summary>
    /// Value returned by BillingService.Billing, kept so OnBillingResult can pass it to
    /// HttpService.Recharge; Awake resets it to empty.
    /// </summary>
    public string cpParam;
    /// <summary>
    /// Position of this row in the store list, cast to Common.DAOJU_TYPE for every saved flag,
    /// level and server call.
    /// </summary>
    private int index = 0;
    protected int _upgradeNum;
    public int UpgradNum
    {
        set { _upgradeNum = value; }
        get { return _upgradeNum; }
    }
    /// <summary>
    /// Upgrade cap: once the saved level reaches it, the upgrade button shows MAX and is disabled.
    /// </summary>
    public int MaxLevel;
    // Use this for initialization
    void Awake()
    {
        // Finds the children by fixed names; OnBtnClick later tells the two buttons apart by these
        // same names, ActiveBtn and BuyBtn.
        GameObject go = this.gameObject;
        ActiveBtn = go.transform.FindChild("ActiveBtn").gameObject;
        UpgradeBtn = go.transform.FindChild("BuyBtn").gameObject;
        DispObj = go.transform.FindChild("Disp").gameObject;
        Icon = go.transform.FindChild("Icon").gameObject;
        NameObj = go.transform.FindChild("Name").gameObject;
        UIEventListener.Get(ActiveBtn).onClick = OnBtnClick;
        UIEventListener.Get(UpgradeBtn).onClick = OnBtnClick;

        cpParam = "";
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Stores the index and redraws: the row is grayed when DataReadWrite has no active flag for
    /// this type. isAnim only takes effect on an ungrayed row, where it plays the name's scale
    /// tween.
    /// </summary>
    public void SetIndex(int i ,bool isAnim = false)
    {
        index = i;
        if (DataReadWrite.GetSingleton().GetDaoJuActive((Common.DAOJU_TYPE)i) == true) 
        {
            GrayItem(false , isAnim);
        }
        else
        {
            GrayItem(true , isAnim);
        }

    }

    public void GrayItem(bool isGray , bool isAnim = false)
    {
        // A "none" activation needs no purchase, so the item is treated as active and the flag is
        // saved at once, on every redraw.
        if (ActiveType == "none")
        {
            isGray = false;
            DataReadWrite.GetSingleton().SaveDaoJuActive((Common.DAOJU_TYPE)index, true);
        }

        // Picks the currency sprite on each button: "蟠桃" gives PanTaoBg, "金币" gives CoinBg, and
        // anything else, including "none" and "RMB", gives RMB.
        if (ActiveType == "蟠桃")
        {
            ActiveBtn.transform.FindChild("icon").GetComponent<UISprite>().spriteName = "PanTaoBg";
        }
        else if (ActiveType == "金币")
        {
            ActiveBtn.transform.FindChild("icon").GetComponent<UISprite>().spriteName = "CoinBg";
        }
        else
        {
            ActiveBtn.transform.FindChild("icon").GetComponent<UISprite>().spriteName = "RMB";
        }

        if (UpgradeType == "蟠桃")
        {
            UpgradeBtn.transform.FindChild("icon").GetComponent<UISprite>().spriteName = "PanTaoBg";
        }
        else if (UpgradeType == "金币")
        {
            UpgradeBtn.transform.FindChild("icon").GetComponent<UISprite>().spriteName = "CoinBg";
        }
        else
        {
            UpgradeBtn.transform.FindChild("icon").GetComponent<UISprite>().spriteName = "RMB";
        }

        // The level comes from saved data, not from the store list. For example, MaxLevel 5 with a
        // saved level of 5 takes the MAX branch.
        int nLevel = DataReadWrite.GetSingleton().GetDaoJuLevel((Common.DAOJU_TYPE)index);
        if (isGray == false)
        {
            if (nLevel >= MaxLevel)
            {
                NameObj.GetComponent<UILabel>().text = Name + " LV.MAX";
                UpgradeBtn.transform.FindChild("num").GetComponent<UILabel>().text = "MAX";
                ActiveBtn.SetActive(false);
                UpgradeBtn.SetActive(true);
                //禁用购买
                UpgradeBtn.GetComponent<UIButton>().isEnabled = false;
            }
            else
            {
                NameObj.GetComponent<UILabel>().text = Name + " LV." + nLevel.ToString();
                UpgradeBtn.transform.FindChild("num").GetComponent<UILabel>().text = UpgradNum.ToString();
                //使能购买
                UpgradeBtn.SetActive(true);
            }
            if (isAnim == true)
            {
                NameObj.GetComponent<TweenScale>().PlayForward();
            }
            // Full opacity for an active row, against 0.5 in the gray branch; ActiveBtn stays
            // hidden in both ungrayed cases.
            DispObj.GetComponent<UILabel>().alpha = 1.0f;
            Icon.GetComponent<UISprite>().alpha = 1.0f;
            NameObj.GetComponent<UILabel>().alpha = 1.0f;
            ActiveBtn.SetActive(false);
        }
        else
        {
            DispObj.GetComponent<UILabel>().alpha = 0.5f;
            Icon.GetComponent<UISprite>().alpha = 0.5f;
            NameObj.GetComponent<UILabel>().alpha = 0.5f;
            // A gray row shows only the activate button. An "RMB" type prefixes the price, so
            // ActiveNum 6 shows "RMB6".
            ActiveBtn.SetActive(true);
            UpgradeBtn.SetActive(false);
            if (ActiveType == "RMB")
            {
                ActiveBtn.transform.FindChild("num").GetComponent<UILabel>().text = "RMB" + ActiveNum.ToString();
            }
            else
            {
                ActiveBtn.transform.FindChild("num").GetComponent<UILabel>().text = ActiveNum.ToString();
            }
        }
    }
    // 按钮方法
    private void OnBtnClick(GameObject go)
    {
        AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, GameUIMngr.GetSingleton().audioSourceCommon);
        // Dispatches on the clicked button's name; any other name does nothing.
        switch (go.name)
        {
            case "ActiveBtn":
                if (ActiveType == "蟠桃")
                {
                    int nPanTao = GameUIMngr.GetSingleton().PanTao;
                    // Spends only when the balance covers the price. The order of steps is deduct,
                    // save the flag, redraw, then notify the server, so the redraw reads the new
                    // flag.
                    if (nPanTao >= ActiveNum)
                    {
                        GameUIMngr.GetSingleton().PanTao -= ActiveNum;
                        DataReadWrite.GetSingleton().SaveDaoJuActive((Common.DAOJU_TYPE)index, true);
                        SetIndex(index, true);
                        HttpService.GetSingleton().ActivateProp((Common.DAOJU_TYPE)index);
                    }
                    else
                    {
                        GameTipMngr.GetSingleton().ShowTip(GameTipMngr.TIP_TYPE.TIP_NOT_ENOUGH_PANTAO);
                    }
                }
                else if (ActiveType == "金币")
                {
                    int nCoin = DataReadWrite.GetSingleton().GetCoin();
                    if (nCoin >= ActiveNum)
                    {
                        GameUIMngr.GetSingleton().Coin -= ActiveNum;
                        DataReadWrite.GetSingleton().SaveDaoJuActive((Common.DAOJU_TYPE)index, true);
                        SetIndex(index, true);
                        HttpService.GetSingleton().ActivateProp((Common.DAOJU_TYPE)index);
                    }
                    else
                    {
                        GameTipMngr.GetSingleton().ShowTip(GameTipMngr.TIP_TYPE.TIP_NOT_ENOUGH_COIN);
                    }
                }
                else
                {
                    // Starts a billing request with this GameObject's name and the callback's
                    // method name, so the answer comes back to OnBillingResult by name.
                    // StroePanelCtrl appends the index to each row's name to keep the rows apart.
                    cpParam = BillingService.Billing(Com.MelteZa.XiYou.Common.GlobalConstant.BillingIndexArray[0], this.gameObject.name, "OnBillingResult");
                }
                break;
            case "BuyBtn":
                // An UpgradeType other than "蟠桃" or "金币" leaves the upgrade click without effect.
                if (UpgradeType == "蟠桃")
                {
                    int nPanTao = GameUIMngr.GetSingleton().PanTao;
                    if (nPanTao >= UpgradNum)
                    {
                        GameUIMngr.GetSingleton().PanTao -= UpgradNum;
                        // The level is read before it is raised, so the saved level becomes nLevel
                        // + 1 and the next price is computed from that new level.
                        int nLevel = DataReadWrite.GetSingleton().GetDaoJuLevel((Common.DAOJU_TYPE)index);
                        DataReadWrite.GetSingleton().SaveDaoJuLevel((Common.DAOJU_TYPE)index, nLevel + 1);
                        // Next price is (1000 + 100·L)·L^1.1, truncated to a multiple of 10, where
                        // L is the new level. From nLevel 0, L = 1 gives 1100. From nLevel 1, L =
                        // 2 gives 1200·2.1436 ≈ 2572.3, which becomes 2570.
                        UpgradNum = (int)((1000 + 100 * (nLevel + 1)) * System.Math.Pow(nLevel+1, 1.1) / 10) * 10;
                        SetIndex(index, true);
                        CompletedUpgradeTask(nLevel+1);
                        AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.SOUND_UPGRADE, GameUIMngr.GetSingleton().audioSourceCommon);
                        HttpService.GetSingleton().UpgradeProp((Common.DAOJU_TYPE)index);
                    }
                    else
                    {
                        GameTipMngr.GetSingleton().ShowTip(GameTipMngr.TIP_TYPE.TIP_NOT_ENOUGH_PANTAO);
                    }
                }
                else if (UpgradeType == "金币")
                {
                    int nCoin = DataReadWrite.GetSingleton().GetCoin();
                    if (nCoin >= UpgradNum)
                    {
                        GameUIMngr.GetSingleton().Coin -= UpgradNum;
                        int nLevel = DataReadWrite.GetSingleton().GetDaoJuLevel((Common.DAOJU_TYPE)index);
                        DataReadWrite.GetSingleton().SaveDaoJuLevel((Common.DAOJU_TYPE)index, nLevel + 1);
                        UpgradNum = (int)((1000 + 100 * (nLevel + 1)) * System.Math.Pow(nLevel+1, 1.1) / 10) * 10;
                        SetIndex(index, true);
                        CompletedUpgradeTask(nLevel+1);
                        AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.SOUND_UPGRADE, GameUIMngr.GetSingleton().audioSourceCommon);
                        HttpService.GetSingleton().UpgradeProp((Common.DAOJU_TYPE)index);
                    }
                    else
                    {
                        GameTipMngr.GetSingleton().ShowTip(GameTipMngr.TIP_TYPE.TIP_NOT_ENOUGH_COIN);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Marks the UPGRADE_PROP achievement once the new level reaches MaxLevel; lower levels do
    /// nothing.
    /// </summary>
    private void CompletedUpgradeTask(int level)
    {
        if (level >= MaxLevel)
        {
            DataLogic.CompleteAchievement(Common.TASK_TYPE.UPGRADE_PROP, true);
        }
    }

    //计费回调
    private void OnBillingResult(string result)
    {
        Debug.Log("BillingResult=" + result);
        // The result is split on '|', and a second field equal to "1" counts as success; any other
        // value leaves everything unchanged. On success it saves DAOJU_ZHENLAOJUNDANLU as active
        // and redraws with index 0. It then reports the activation and a recharge, using entry 0
        // of the GlobalConstant billing arrays.
        string[] strSplit = result.Split('|');
        if (("1" == strSplit[1]))
        {
            DataReadWrite.GetSingleton().SaveDaoJuActive(Common.DAOJU_TYPE.DAOJU_ZHENLAOJUNDANLU, true);
            SetIndex(0, false);
            float money = Com.MelteZa.XiYou.Common.GlobalConstant.BillingAmount[0];
            string dataType = Com.MelteZa.XiYou.Common.GlobalConstant.BillingType[0];
            string dataIndex = Com.MelteZa.XiYou.Common.GlobalConstant.BillingIndexArray[0];
            HttpService.GetSingleton().ActivateProp(Common.DAOJU_TYPE.DAOJU_ZHENLAOJUNDANLU);         
            HttpService.GetSingleton().Recharge(cpParam, "MM", money, "1", dataType, dataIndex);
        }
    }
}
