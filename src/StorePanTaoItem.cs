/*
 * Drives one PanTao-pack row: SetIndex draws the buy button's currency icon and price. A click on
 * a "金币" row exchanges ActiveNum coins for GetNum PanTao through GameUIMngr and posts the player
 * info to HttpService. Rows of any other ActiveType only redraw when clicked.
 */
using UnityEngine;

public class StorePanTaoItem : MonoBehaviour {
    public GameObject BuyBtn;
    public GameObject DispObj;
    public GameObject Icon;
    public GameObject NameObj;
    public int ActiveNum;
    public string ActiveType;
    public int GetNum;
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
    }
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetIndex(int i)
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
        if (ActiveType == "金币")
        {
            int nCoin = GameUIMngr.GetSingleton().Coin;
            // The balance comes from GameUIMngr.Coin; with too few coins only the tip is shown and
            // nothing changes.
            if (nCoin >= ActiveNum)
            {
                AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.ADD_PEACH, GameUIMngr.GetSingleton().audioSourceCommon);
                GameUIMngr.GetSingleton().Coin -= ActiveNum;
                // With ActiveNum 100 and GetNum 10, for example, a purchase takes 100 coins and
                // adds 10 PanTao.
                GameUIMngr.GetSingleton().PanTao += GetNum;
                GameTipMngr.GetSingleton().ShowTip2(GameTipMngr.TIP_TYPE.TIP_BUY_SUCCESS);
                HttpService.GetSingleton().PostPlayerInfo();
            }
            else
            {
                GameTipMngr.GetSingleton().ShowTip(GameTipMngr.TIP_TYPE.TIP_NOT_ENOUGH_COIN);
            }
        }
        SetIndex(index);
    }
}
