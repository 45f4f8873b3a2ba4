/*
 * Keeps the prop buttons under ui_bottom in step with their counts, which are stored only as the
 * text of each button's txt_num label. OnClick maps the clicked button's name to a prop type and
 * spends one through ConsumeProp, while GetProp adds to a count. ConsumeProp fires the matching
 * static delegate when the count covers the cost, and both methods then show or grey out the
 * button.
 */
using UnityEngine;

public class PropUIController : MonoBehaviour
{
    /// <summary>
    /// These are static handlers, one per prop. ConsumeProp invokes them without a null check, so
    /// each must be assigned before its prop can be spent.
    /// </summary>
    public delegate void DelegatePropBaoHuZhao();
    public static DelegatePropBaoHuZhao delegatePropBaoHuZhao = null;

    #region 定身符
    public delegate void DelegatePropDingSHenFu();
    public static DelegatePropDingSHenFu delegatePropDingSHenFu;
    #endregion

    #region 金钢罩
    public delegate void DelegatePropJingGangZhuo();
    public static DelegatePropJingGangZhuo delegatePropJingGangZhuo;
    #endregion

    private void OnClick()
	{
	    switch (gameObject.name)
	    {
            case "btn_baohuzhao":
	            ConsumeProp(Common.PROP_TYPE.PROP_BAOHUZHAO);
                break;
	        case "btn_dingshenfu":
	            ConsumeProp(Common.PROP_TYPE.PROP_DINGSHENFU);
	            break;
	        case "btn_jinggangzhuo":
	            ConsumeProp(Common.PROP_TYPE.PROP_JINGGANGZHUO);
	            break;
	    }
	}

    public static void GetProp(Common.PROP_TYPE propId, int propNum)
    {
        Transform trans = GameViewProp.gobjProp.transform.FindChild("ui_bottom");
        string key = string.Empty;
        switch (propId)
        {
            case Common.PROP_TYPE.PROP_BAOHUZHAO:
                key = "btn_baohuzhao";
                break;
            case Common.PROP_TYPE.PROP_DINGSHENFU:
                key = "btn_dingshenfu";
                break;
            case Common.PROP_TYPE.PROP_JINGGANGZHUO:
                key = "btn_jinggangzhuo";
                break;
        }

        UISprite prop = trans.FindChild(string.Format("{0}/Background",key)).GetComponent<UISprite>();
        UILabel txt_num = trans.transform.FindChild(string.Format("{0}/txt_num", key)).GetComponent<UILabel>();
        // int.Parse throws if the label text is not a number.
        int num = int.Parse(txt_num.text) + propNum;

        txt_num.text = string.Empty + num;
        // Whether the button is enabled follows propNum, not the new total. A call with 0 greys
        // the button out and hides its count even when the label still holds a positive number.
        if(propNum != 0)
        {
            trans.FindChild(string.Format("{0}", key)).GetComponent<UIButton>().enabled = true;
            prop.color = new Color(1, 1, 1, 1);
            trans.transform.FindChild(string.Format("{0}", key)).GetComponent<BoxCollider>().enabled = true;
            txt_num.gameObject.SetActive(true);
        }
        else
        {
            trans.FindChild(string.Format("{0}", key)).GetComponent<UIButton>().enabled = false;
            // In the greyed state the alpha is 100/255 and the collider is off, so the button
            // cannot be clicked.
            prop.color = new Color(1, 1, 1, (100.0f / 255));
            trans.transform.FindChild(string.Format("{0}", key)).GetComponent<BoxCollider>().enabled = false;
            txt_num.gameObject.SetActive(false);
        }
    }

    public static void ConsumeProp(Common.PROP_TYPE propId, int propNum = 1)
	{
	    // Nothing is spent while RunnerBehaviour.isStop is set.
	    if(RunnerBehaviour.isStop)
            return;

	    Transform trans = GameViewProp.gobjProp.transform.FindChild("ui_bottom");
        string key = string.Empty;
	    switch (propId)
	    {
            case Common.PROP_TYPE.PROP_BAOHUZHAO:
                key = "btn_baohuzhao";
	            break;
            case Common.PROP_TYPE.PROP_DINGSHENFU:
                key = "btn_dingshenfu";
                break;
            case Common.PROP_TYPE.PROP_JINGGANGZHUO:
                key = "btn_jinggangzhuo";
                break;
	    }
	    UILabel txt_num = trans.transform.FindChild(string.Format("{0}/txt_num", key)).GetComponent<UILabel>();

	    UISprite prop = trans.FindChild(string.Format("{0}/Background", key)).GetComponent<UISprite>();
	    int num = int.Parse(txt_num.text) - propNum;

	    // With a count of 1 and a cost of 1, num is 0: the effect fires, then the else branch
	    // below greys the button and writes "0". With a count of 0, num is −1 and no effect fires.
	    if(num >= 0)
	    {
	        switch (key)
	        {
                case "btn_baohuzhao":
	                delegatePropBaoHuZhao();
	                break;
                case "btn_dingshenfu":
	                delegatePropDingSHenFu();
	                break;
                case "btn_jinggangzhuo":
	                delegatePropJingGangZhuo();
	                break;
	        }
	    }
	    if (num > 0)
	    {
	        trans.FindChild(string.Format("{0}", key)).GetComponent<UIButton>().enabled = true;
	        prop.color = new Color(1,1,1,1);
	        txt_num.text = string.Empty + num;
	        txt_num.gameObject.SetActive(true);
	    }
	    else
	    {
            trans.FindChild(string.Format("{0}", key)).GetComponent<UIButton>().enabled = false;
            prop.color = new Color(1, 1, 1, (100.0f / 255));
	        txt_num.text = "0";
	        txt_num.gameObject.SetActive(false);
	        trans.transform.FindChild(string.Format("{0}", key)).GetComponent<BoxCollider>().enabled = false;
	    }
	}
}
