/*
 * Drives one coin-pack row in the store: SetIndex draws the buy button's currency icon and price.
 * A click on an "RMB" row starts a BillingService request, and OnBillingResult credits GetNum
 * coins and reports the recharge. StroePanelCtrl sets GetNum, ActiveNum and ActiveType and then
 * calls SetIndex.
 */
using UnityEngine;

public class StoreCoinItem : MonoBehaviour {
    public GameObject BuyBtn;
    public GameObject DispObj;
    public GameObject Icon;
    public GameObject NameObj;
    public int ActiveNum;
    public string ActiveType;
    public int GetNum;
    /// <summary>
    /// Value returned by BillingService.Billing, passed on to HttpService.Recharge.
    /// </summary>
    public string cpParam;
    private int index = 0;
    // Use this for initialization
    void Awake()
    {
        GameObject go = this.gameObject;
        BuyBtn = go.transform.FindChild("BuyBtn").gameObject;
        DispObj = go.transform.FindChild("Disp").gameObject;
        Icon = go.transform.FindChild("Icon").gameObject;
        NameObj = go.transform.FindChild("Name").gameObject;
        UIEventListener.Get(BuyBtn).onClick = OnBtnClick;
        
        cpParam = "";
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetIndex(int i )
    {
        index = i;
        if (ActiveType == "蟠桃")
        {
            BuyBtn.transform.FindChild("icon").GetComponent<UISprite>().spriteName = "PanTaoBg";
        }
        else if (ActiveType == "金币")
        {
            BuyBtn.transform.FindChild("icon").GetComponent<UISprite>().spriteName = "CoinBg";
        }
        else
        {
            BuyBtn.transform.FindChild("icon").GetComponent<UISprite>().spriteName = "RMB";
        }
        BuyBtn.transform.FindChild("num").GetComponent<UILabel>().text = ActiveNum.ToString();
        
    }
    // 按钮方法
    private void OnBtnClick(GameObject go)
    {
        AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, GameUIMngr.GetSingleton().audioSourceCommon);
        if (ActiveType == "RMB")
        {
            // Billing entries are addressed from the end: index 0 uses entry 9 and index 1 uses
            // entry 8.
            int index2 = (9 - index);
            cpParam = BillingService.Billing(Com.MelteZa.XiYou.Common.GlobalConstant.BillingIndexArray[index2], this.gameObject.name, "OnBillingResult");
        }
        // Redraws the button after every click, including clicks that start no billing.
        SetIndex(index);
    }
    //计费回调
    private void OnBillingResult(string result)
    {
        Debug.Log("BillingResult=" + result);
        string[] strSplit = result.Split('|');
        if (("1" == strSplit[1]))
        {
            // Adds GetNum to the saved balance, then copies the saved value into GameUIMngr.Coin
            // so both agree.
            DataReadWrite.GetSingleton().SaveCoin(DataReadWrite.GetSingleton().GetCoin() + GetNum);
            AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.ADD_COIN, GameUIMngr.GetSingleton().audioSourceCommon);
            GameUIMngr.GetSingleton().Coin = DataReadWrite.GetSingleton().GetCoin();
            int index2 = 9 - index;
           
            // Reports the recharge only when both arrays reach index2; for example, index 2 needs
            // lengths above 7. The amount sent is ActiveNum.
            if (Com.MelteZa.XiYou.Common.GlobalConstant.BillingType.Length > index2 && Com.MelteZa.XiYou.Common.GlobalConstant.BillingIndexArray.Length > index2)
            {
                float money = ActiveNum;
                string dataType = Com.MelteZa.XiYou.Common.GlobalConstant.BillingType[index2];
                string dataIndex = Com.MelteZa.XiYou.Common.GlobalConstant.BillingIndexArray[index2];
                
                HttpService.GetSingleton().Recharge(cpParam, "MM", money, "1", dataType, dataIndex);
            }
            
        }
    }
}
