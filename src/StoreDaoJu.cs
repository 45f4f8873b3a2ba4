/*
 * Holds one DaoJu entry read from the store list. Setting name, spriteName or disp also writes the
 * value into the matching UILabel or UISprite, so NameObj, Icon and DispObj must be assigned
 * first. spriteName has no getter.
 */
using UnityEngine;


// 定义存储中可销售的道具实体
public class StoreDaoJu
{
    // 主键
    public int nId;
    protected string _name;
    public string name
    {
        set
        {
            _name = value;
            NameObj.GetComponent<UILabel>().text = value;
        }
        get { return _name; }
    }
    protected string _spriteName;
    public string spriteName
    {
        set { 
            _spriteName = value;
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
    public string ActiveRequireType;
    public string upgradeRequireType;
    public int ActiveNum;
    public int upgradeNum;
    public int nLevel;
    public int nMaxLevel;
    public GameObject ActiveBtn;
    public GameObject BuyBtn;
    public GameObject DispObj;
    public GameObject Icon;
    public GameObject NameObj;
}
