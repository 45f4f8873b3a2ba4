/*
 * Builds the store screen from the StoreItemList text asset. Each of three sections becomes row
 * prefabs instantiated under the DaoJu, PanTao and coin lists. The parsed fields fill the row
 * labels and configure the row's DaoJuItem, StorePanTaoItem or StoreCoinItem, and the row's
 * SetIndex then draws it. StorePanTaoCoinItem and StoreDaoJu keep the label references and data
 * for each row. OnTab and ChooseTap switch which of the three lists is visible, with the DaoJu
 * list shown first.
 */
using UnityEngine;
using LitJson;

// 表示可销售的道具实体
public class StorePanTaoCoinItem
{
    // 主键
    public int nId;
    protected string _name;
    /// <summary>
    /// The setter also writes to NameObj's label, so NameObj must be set before name. spriteName
    /// likewise needs Icon and keeps no value.
    /// </summary>
    public string name
    {
        set
        {
            _name = value;
            NameObj.GetComponent<UILabel>().text = value;
        }
        get { return _name; }
    }
    public string spriteName
    {
        set
        {
            Icon.GetComponent<UISprite>().spriteName = value;
        }
    }
    protected string _disp;
    public string disp
    {
        set
        {
            _disp = value; DispObj.GetComponent<UILabel>().text = value;
        }
        get { return _disp; }
    }

    public GameObject BuyBtn;
    public GameObject DispObj;
    public GameObject Icon;
    public GameObject NameObj;
}

public class StroePanelCtrl : MonoBehaviour {
    /// <summary>
    /// Parsed rows, one per JSON item, filled by GetDaoJu, GetPanTao and GetCoin.
    /// </summary>
    public StoreDaoJu[] mStoreDaoJuArr;

    public StorePanTaoCoinItem[] mStorePanTaoArr;

    public StorePanTaoCoinItem[] mStoreCoinArr;

    /// <summary>
    /// List roots are assigned only inside the item loops, so each section needs at least one item
    /// before Start activates them.
    /// </summary>
    private GameObject mCoinLst;
    private GameObject mPanTaoLst;
    private GameObject mDaoJuLst;

    private GameObject tapDaoJuBtn;
    private GameObject tapCoinBtn;
    private GameObject tapPanTaoBtn;
	// Use this for initialization
	void Start () {
        tapDaoJuBtn = GameObject.Find("TapDaoJuBtn");
        tapCoinBtn = GameObject.Find("TapCoinBtn");
        tapPanTaoBtn = GameObject.Find("TapPanTaoBtn");

        // The top level must be a JSON object. Its values are read by position, so their order in
        // the file, not their keys, decides which section each fills.
        TextAsset t = Resources.Load("StoreItemList", typeof(TextAsset)) as TextAsset;
        JsonData data = JsonMapper.ToObject(t.ToString());
        if (data != null && data.IsObject)
        {
            for (int i = 0; i < data.Count; i++)
            {
                GetData(i,data[i]);
            }
        }

        UIEventListener.Get(tapCoinBtn).onClick = OnTab;
        UIEventListener.Get(tapDaoJuBtn).onClick = OnTab;
        UIEventListener.Get(tapPanTaoBtn).onClick = OnTab;

        mCoinLst.SetActive(false);
        mPanTaoLst.SetActive(false);
        mDaoJuLst.SetActive(true);
	}

    public void GetData(int index, JsonData data)
    {
        // Position 0 is the DaoJu list, 1 is PanTao and 2 is coins; further entries are ignored.
        switch (index)
        {
            case 0:
                GetDaoJu(data);
             break;
            case 1:
                GetPanTao(data);
                break;
            case 2:
                GetCoin(data);
                break;
        }
    }


    public void GetDaoJu(JsonData data)
    {
        if(data != null && data.IsArray)
        {
            mStoreDaoJuArr = new StoreDaoJu[data.Count];
            for (int i = 0; i < data.Count; i++)
            {
                JsonData dj = data[i];
                mStoreDaoJuArr[i] = new StoreDaoJu();
                GameObject goDJ = GameObject.Find("DaoJuList");
                mDaoJuLst = goDJ;

                // Each row is made from the ItemDaoJu prefab, and its name gets the loop index
                // appended so every row is distinct. DaoJuItem relies on this when billing calls
                // back by GameObject name.
                GameObject itmeDJ = Resources.Load("UIPrefab/ItemDaoJu") as GameObject;
                GameObject ogDJ = GameObject.Instantiate(itmeDJ) as GameObject;
                ogDJ.transform.parent = goDJ.transform;
                ogDJ.transform.localScale = new Vector3(1, 1, 1);
                ogDJ.transform.localPosition = Vector3.zero;
                ogDJ.name = itmeDJ.name + i;

                // Enabling UIGrid lets the grid arrange the rows instead of leaving them at the
                // zero local position.
                goDJ.GetComponent<UIGrid>().enabled = true;
                mStoreDaoJuArr[i].ActiveBtn = ogDJ.transform.FindChild("ActiveBtn").gameObject;
                mStoreDaoJuArr[i].BuyBtn = ogDJ.transform.FindChild("BuyBtn").gameObject;
                mStoreDaoJuArr[i].DispObj = ogDJ.transform.FindChild("Disp").gameObject;
                mStoreDaoJuArr[i].Icon = ogDJ.transform.FindChild("Icon").gameObject;
                mStoreDaoJuArr[i].NameObj = ogDJ.transform.FindChild("Name").gameObject;
                // The button and label references above must exist before name, spriteName and
                // disp are set, because those setters write into them.
                mStoreDaoJuArr[i].nId = (int)dj["nId"];
                mStoreDaoJuArr[i].name = (string)dj["name"];
                mStoreDaoJuArr[i].spriteName = (string)data[i]["spriteName"];
                mStoreDaoJuArr[i].disp = (string)dj["disp"];
                mStoreDaoJuArr[i].ActiveRequireType = (string)dj["ActiveRequireType"];
                mStoreDaoJuArr[i].ActiveNum = (int)dj["ActiveNum"];
                mStoreDaoJuArr[i].upgradeRequireType = (string)dj["upgradeRequireType"];
                mStoreDaoJuArr[i].upgradeNum = (int)dj["upgradeNum"];
                mStoreDaoJuArr[i].nLevel = (int)dj["nLevel"];
                mStoreDaoJuArr[i].nMaxLevel = (int)dj["nMaxLevel"];

                int nMaxLevel = mStoreDaoJuArr[i].nMaxLevel;
                //设置道具
                ogDJ.GetComponent<DaoJuItem>().MaxLevel = nMaxLevel;
                ogDJ.GetComponent<DaoJuItem>().ActiveNum = mStoreDaoJuArr[i].ActiveNum;
                if (nMaxLevel != 0)
                {
                    // The price is built from the saved level with upgradeNum as base: (upgradeNum
                    // + 100·L)·L^1.1, truncated to a multiple of 10. With upgradeNum 1000 and L =
                    // 2 this is 2570; at L = 0 the power is 0 and so is the price. When nMaxLevel
                    // is 0, UpgradNum keeps its default.
                    int nLevel = DataReadWrite.GetSingleton().GetDaoJuLevel((Common.DAOJU_TYPE)i);
                    ogDJ.GetComponent<DaoJuItem>().UpgradNum = (int)((mStoreDaoJuArr[i].upgradeNum + 100 * nLevel) * System.Math.Pow(nLevel, 1.1) / 10) * 10;
                }
                ogDJ.GetComponent<DaoJuItem>().ActiveType = mStoreDaoJuArr[i].ActiveRequireType;
                ogDJ.GetComponent<DaoJuItem>().UpgradeType = mStoreDaoJuArr[i].upgradeRequireType;
                ogDJ.GetComponent<DaoJuItem>().Name = (string)dj["name"];
                // SetIndex comes last because it reads every field set above. i is cast to
                // DAOJU_TYPE, so the list order must follow that enum.
                ogDJ.GetComponent<DaoJuItem>().SetIndex(i);
            }
        }
    }
    public void GetPanTao(JsonData data)
    {
        if (data != null && data.IsArray)
        {
            mStorePanTaoArr = new StorePanTaoCoinItem[data.Count];
            for (int i = 0; i < data.Count; i++)
            {
                JsonData dj = data[i];
                mStorePanTaoArr[i] = new StorePanTaoCoinItem();
                GameObject goSTPTC = GameObject.Find("PanTaoList");
                mPanTaoLst = goSTPTC;

                GameObject itmeSTPTC = Resources.Load("UIPrefab/ItemPanTao") as GameObject;
                GameObject ogSTPTC = GameObject.Instantiate(itmeSTPTC) as GameObject;
                ogSTPTC.transform.parent = goSTPTC.transform;
                ogSTPTC.transform.localScale = new Vector3(1, 1, 1);
                // Rows are placed 104 units apart, so the third sits at y = -208; their names are
                // left unchanged.
                ogSTPTC.transform.localPosition = new Vector3(0,-104*i);

                goSTPTC.GetComponent<UIGrid>().enabled = true;
                mStorePanTaoArr[i].BuyBtn = ogSTPTC.transform.FindChild("BuyBtn").gameObject;
                mStorePanTaoArr[i].DispObj = ogSTPTC.transform.FindChild("Disp").gameObject;
                mStorePanTaoArr[i].Icon = ogSTPTC.transform.FindChild("Icon").gameObject;
                mStorePanTaoArr[i].NameObj = ogSTPTC.transform.FindChild("Name").gameObject;
                mStorePanTaoArr[i].nId = (int)dj["nId"];
                mStorePanTaoArr[i].name = (string)dj["name"];
                mStorePanTaoArr[i].spriteName = (string)data[i]["spriteName"];
                mStorePanTaoArr[i].disp = (string)dj["disp"];

                ogSTPTC.GetComponent<StorePanTaoItem>().GetNum = (int)dj["GetNum"];
                ogSTPTC.GetComponent<StorePanTaoItem>().ActiveNum = (int)dj["ActiveNum"];
                ogSTPTC.GetComponent<StorePanTaoItem>().ActiveType = (string)dj["ActiveRequireType"];
                ogSTPTC.GetComponent<StorePanTaoItem>().SetIndex(i);
            }
        }
    }
    public void GetCoin(JsonData data)
    {
        if (data != null && data.IsArray)
        {
            mStoreCoinArr = new StorePanTaoCoinItem[data.Count];
            for (int i = 0; i < data.Count; i++)
            {
                JsonData dj = data[i];
                mStoreCoinArr[i] = new StorePanTaoCoinItem();
                GameObject goSTPTC = GameObject.Find("StoreCoinList");
                mCoinLst = goSTPTC;

                GameObject itmeSTPTC = Resources.Load("UIPrefab/ItemCoin") as GameObject;
                GameObject ogSTPTC = GameObject.Instantiate(itmeSTPTC) as GameObject;
                ogSTPTC.transform.parent = goSTPTC.transform;
                ogSTPTC.transform.localScale = new Vector3(1, 1, 1);
                ogSTPTC.transform.localPosition = Vector3.zero;

                goSTPTC.GetComponent<UIGrid>().enabled = true;
                // The indexed name is needed because StoreCoinItem passes its GameObject name to
                // BillingService for the callback.
                ogSTPTC.name = itmeSTPTC.name + i;
                mStoreCoinArr[i].BuyBtn = ogSTPTC.transform.FindChild("BuyBtn").gameObject;
                mStoreCoinArr[i].DispObj = ogSTPTC.transform.FindChild("Disp").gameObject;
                mStoreCoinArr[i].Icon = ogSTPTC.transform.FindChild("Icon").gameObject;
                mStoreCoinArr[i].NameObj = ogSTPTC.transform.FindChild("Name").gameObject;
                mStoreCoinArr[i].nId = (int)dj["nId"];
                mStoreCoinArr[i].name = (string)dj["name"];
                mStoreCoinArr[i].spriteName = (string)data[i]["spriteName"];
                mStoreCoinArr[i].disp = (string)dj["disp"];
                ogSTPTC.GetComponent<StoreCoinItem>().GetNum = (int)dj["GetNum"];
                ogSTPTC.GetComponent<StoreCoinItem>().ActiveNum = (int)dj["ActiveNum"];
                ogSTPTC.GetComponent<StoreCoinItem>().ActiveType = (string)dj["ActiveRequireType"];
                ogSTPTC.GetComponent<StoreCoinItem>().SetIndex(i);
            }
        }
    }

    // 按钮方法
    public void OnTab(GameObject go)
    {
        // Shows only the list for the clicked tab; unknown names change nothing.
        switch (go.name)
        {
            case "TapCoinBtn":
                 mCoinLst.SetActive(true);
                mPanTaoLst.SetActive(false);
                mDaoJuLst.SetActive(false);
                break;
            case "TapDaoJuBtn":
                mCoinLst.SetActive(false);
                mPanTaoLst.SetActive(false);
                mDaoJuLst.SetActive(true);
                break;
            case "TapPanTaoBtn":
                mCoinLst.SetActive(false);
                mPanTaoLst.SetActive(true);
                mDaoJuLst.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Opens the coin or PanTao list from the money tips and sets that tab's UIToggle, so the
    /// highlighted tab matches the shown list; other names change nothing.
    /// </summary>
    public void ChooseTap(GameObject go)
    {
        switch (go.name)
        {
            case "MoneyTipR":
                mCoinLst.SetActive(true);
                mPanTaoLst.SetActive(false);
                mDaoJuLst.SetActive(false);
                tapCoinBtn.GetComponent<UIToggle>().value = true;
                break;
            case "MoneyTipL":
                mCoinLst.SetActive(false);
                mPanTaoLst.SetActive(true);
                mDaoJuLst.SetActive(false);
                tapPanTaoBtn.GetComponent<UIToggle>().value = true;
                break;
        }
    }
}
