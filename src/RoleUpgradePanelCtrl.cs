/*
 * Drives a character panel. Awake gathers four model objects from the scene, fills the per-stage
 * bonus tables and calls Init to look up each label, bar and button by path. Start reads the saved
 * battle role and calls ShowRole, which shows the model and dot at mCurRoleIndex and then
 * refreshes each section from DataReadWrite data. The left and right handlers move mCurRoleIndex
 * within the model list. OnMouseClick sends the three buttons to setting the battle role,
 * ActiveRole or UpgradeRole, which spend currency through ProcessTrans, save the new state, notify
 * HttpService and redraw the affected sections.
 */
using System.Collections;
using UnityEngine;
using Com.MelteZa.XiYou.Common;

public class RoleUpgradePanelCtrl : MonoBehaviour
{
    /// <summary>
    /// Stage labels, indexed by the first argument of _showRoleSpecialAttribute, paired with the
    /// same index in the two percentage tables below.
    /// </summary>
    public string[] G_GameLevelStr;
    public int[] G_RoleAttackAddP;
    public int[] G_PanTaoAddP;
    protected GameObject UISpriteObj;
    protected GameObject _LifeAttackObj;
    protected GameObject _roleBoarder;
    /// <summary>
    /// Used both as an index into mInnerRoleList and, cast to ROLE_TYPE, as the role whose data is
    /// shown and changed.
    /// </summary>
    protected int mCurRoleIndex;
    protected GameObject _dotIndex;
    protected GameObject _roleLevelBg;
    protected GameObject _nextLevel;
    protected GameObject _nextLevelNeedPanTao;
    protected GameObject _panTao;
    protected GameObject _roleToBeActive;
    protected GameObject _roleBattle;
    protected GameObject _activeBtn;
    protected GameObject _upgradeBtn;
    protected GameObject _battleBtn;
    /// <summary>
    /// Path prefix shared by most Find calls in Init.
    /// </summary>
    protected string mFileName;
    /// <summary>
    /// Four model objects in the order Awake adds them; Count - 1 is the highest index the right
    /// arrow can reach.
    /// </summary>
    protected ArrayList mInnerRoleList = new ArrayList();
    /// <summary>
    /// Three labels: the stage name, the attack bonus and the PanTao bonus.
    /// </summary>
    protected GameObject[] _dispObj = new GameObject[3];
    /// <summary>
    /// Indexed by (int)roleType in ShowRole; there are six entries, one for each role type that
    /// ShowRoleSpecialAttribute handles.
    /// </summary>
    protected string[] spriteName = new string[] { "Wukong", "Xiaobai", "Longnv", "Change", "Xianhu", "Yutu" };
    /// <summary>
    /// Picked by the currency number in roleActivePrice rows 1 and 2. ProcessTrans reads the same
    /// number, 0 for PanTao and anything else for Coin, so index 0 and 1 line up with those
    /// currencies.
    /// </summary>
    protected string[] upgradeSpriteName = new string[] { "PanTaoBg", "CoinBg" };

    private void Awake()
    {
        this.mFileName = "RoleUpgradePanel/Role/LevelDiscription/";

        // The order of these adds fixes which model each mCurRoleIndex value shows.
        this.mInnerRoleList.Add(GameObject.Find(this.mFileName + "RoleBoarder/RoleBg/InnerRoleList/InnerHouzi"));
        this.mInnerRoleList.Add(GameObject.Find(this.mFileName + "RoleBoarder/RoleBg/InnerRoleList/InnerBaigujing"));
        this.mInnerRoleList.Add(GameObject.Find(this.mFileName + "RoleBoarder/RoleBg/InnerRoleList/InnerLongnv"));
        this.mInnerRoleList.Add(GameObject.Find(this.mFileName + "RoleBoarder/RoleBg/InnerRoleList/InnerChange"));

        this.G_GameLevelStr = new string[] { "在大闹天宫关卡", "在黄风洞关卡", "在龙宫关卡", "在蟠桃园关卡" };
        this.G_RoleAttackAddP = new int[] { 30, 20, 20, 30 };
        this.G_PanTaoAddP = new int[] { 20, 30, 40, 20 };
        // Init relies on mFileName and mInnerRoleList, so it must run after they are set.
        this.Init();
    }

    protected void Init()
    {
        // sharedMaterial is the asset shared by every renderer that uses it, so the render queue
        // change reaches them all, not just this model.
        for (int i = 0; i < this.mInnerRoleList.Count; i++)
        {
            (this.mInnerRoleList[i] as GameObject).transform.FindChild("Role").renderer.sharedMaterial.renderQueue = 38000;
        }

        this._dispObj[0] = GameObject.Find(this.mFileName + "LevelBoarder/InnerCenterBoarder/Disp0");
        this._dispObj[1] = GameObject.Find(this.mFileName + "LevelBoarder/InnerCenterBoarder/Disp1");
        this._dispObj[2] = GameObject.Find(this.mFileName + "LevelBoarder/InnerCenterBoarder/Disp2");

        this._LifeAttackObj = GameObject.Find(this.mFileName + "LevelBoarder/InnerTopBoarder");
        this._roleBoarder = GameObject.Find(this.mFileName + "RoleBoarder");
        this._roleLevelBg = GameObject.Find(this.mFileName + "RoleBoarder/RoleLevelBg");
        this._dotIndex = GameObject.Find(this.mFileName + "RoleBoarder/DotIndex/Grid");
        this._nextLevel = GameObject.Find(this.mFileName + "LevelBoarder/InnerBottomBoarder/NextLevel");
        this._nextLevelNeedPanTao = GameObject.Find(this.mFileName + "LevelBoarder/InnerBottomBoarder/NeedPanTaoNumber");
        this._panTao = GameObject.Find(this.mFileName + "LevelBoarder/InnerBottomBoarder/PanTao");
        this._roleToBeActive = GameObject.Find(this.mFileName + "RoleActive");
        this._roleBattle = GameObject.Find(this.mFileName + "RoleBattle");
        this._upgradeBtn = GameObject.Find(this.mFileName + "UpgradeRoleBtn");
        this._activeBtn = GameObject.Find(this.mFileName + "ActiveRoleBtn");
        // The battle button sits directly under the panel, outside the mFileName prefix.
        this._battleBtn = GameObject.Find("RoleUpgradePanel/BattleBtn").gameObject;
        this.UISpriteObj = GameObject.Find(this.mFileName + "LevelBoarder/InnnerDispBoarder/Name").gameObject;
    }

    private void OnEnable()
    {
        // Assigning onClick instead of adding to it replaces the handler, so enabling the panel
        // again does not stack duplicate clicks.
        UIEventListener.Get(this._battleBtn).onClick = new UIEventListener.VoidDelegate(this.OnMouseClick);
        UIEventListener.Get(this._activeBtn).onClick = new UIEventListener.VoidDelegate(this.OnMouseClick);
        UIEventListener.Get(this._upgradeBtn).onClick = new UIEventListener.VoidDelegate(this.OnMouseClick);
    }

    private void Start()
    {
        // The saved battle role becomes the starting index, so the panel opens on the role
        // currently used in battle.
        this.mCurRoleIndex = (int)DataReadWrite.GetSingleton().GetCurBattleRole();
        this.ShowRole((Common.ROLE_TYPE)this.mCurRoleIndex);
    }

    public virtual void ShowRoleLeft()
    {
        AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, GameUIMngr.GetSingleton().audioSourceCommon);
        // Clamped at 0; a click at the first role still plays the sound and redraws the same role.
        if (this.mCurRoleIndex > 0)
        {
            this.mCurRoleIndex--;
        }
        this.ShowRole((Common.ROLE_TYPE)this.mCurRoleIndex);
    }

    public virtual void ShowRoleRight()
    {
        AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, GameUIMngr.GetSingleton().audioSourceCommon);
        // With four models the index stops at 3.
        if (this.mCurRoleIndex < (this.mInnerRoleList.Count - 1))
        {
            this.mCurRoleIndex++;
        }
        this.ShowRole((Common.ROLE_TYPE)this.mCurRoleIndex);
    }

    public void ShowRole(Common.ROLE_TYPE roleType)
    {
        // Model visibility follows mCurRoleIndex, not roleType; every caller here passes the same
        // value cast to ROLE_TYPE.
        for (int i = 0; i < this.mInnerRoleList.Count; i++)
        {
            if (i == this.mCurRoleIndex)
            {
                (this.mInnerRoleList[i] as GameObject).SetActive(true);
            }
            else
            {
                (this.mInnerRoleList[i] as GameObject).SetActive(false);
            }
        }
        // Dots are found by the name "Dot" plus the index, and a missing dot is skipped.
        for (int j = 0; j < this._dotIndex.transform.childCount; j++)
        {
            if (j == this.mCurRoleIndex)
            {
                if (this._dotIndex.transform.FindChild("Dot" + j) != null)
                {
                    this._dotIndex.transform.FindChild("Dot" + j).gameObject.SetActive(true);
                }
            }
            else if (this._dotIndex.transform.FindChild("Dot" + j) != null)
            {
                this._dotIndex.transform.FindChild("Dot" + j).gameObject.SetActive(false);
            }
        }
        // The order matters. ShowRoleActive runs after ShowRoleLevel so it can show the upgrade
        // button again for an active pet. ShowRoleBattle runs after ShowRoleActive so it can
        // disable the battle button that ShowRoleActive enabled.
        this.ShowIntroduction(roleType);
        this.ShowRoleLifeAttackValue(roleType);
        this.ShowRoleSpecialAttribute(roleType);
        this.ShowRoleLevel(roleType);
        this.ShowRoleNextLevel(roleType);
        this.ShowRoleActive(roleType);
        this.ShowRoleBattle(roleType);
        // Both arrows are enabled first and then disabled at the ends; with a single model both
        // end up disabled.
        this._roleBoarder.transform.FindChild("ButtonL").GetComponent<UIButton>().isEnabled = true;
        this._roleBoarder.transform.FindChild("ButtonR").GetComponent<UIButton>().isEnabled = true;
        if (this.mCurRoleIndex == (this.mInnerRoleList.Count - 1))
        {
            this._roleBoarder.transform.FindChild("ButtonR").GetComponent<UIButton>().isEnabled = false;
        }
        if (this.mCurRoleIndex == 0)
        {
            this._roleBoarder.transform.FindChild("ButtonL").GetComponent<UIButton>().isEnabled = false;
        }
        this.UISpriteObj.GetComponent<UISprite>().spriteName = this.spriteName[(int)roleType];
    }

    public void ShowIntroduction(Common.ROLE_TYPE roleType)
    {
        this._roleBoarder.transform.FindChild("Introduction").GetComponent<UILabel>().text = Localization.Get(GlobalConstant.G_RoleIntroduction[(int)roleType]);
    }

    public void ShowRoleLifeAttackValue(Common.ROLE_TYPE roleType)
    {
        int nLevel = DataReadWrite.GetSingleton().GetRoleLevel(roleType);
        // Example: at level 3 the life is roleBasicBlood + 2 * roleUpgradeBlood; at level 1 only
        // the base values remain.
        int nLife = StatConstant.roleBasicBlood + ((nLevel - 1) * StatConstant.roleUpgradeBlood);
        int nAttack = StatConstant.roleAttackBasicHurt + ((nLevel - 1) * StatConstant.roleUpgradeHurt);
        // Pets use their own attack growth, and their life is set to the maximum, so the life bar
        // reads full (1).
        if ((roleType == Common.ROLE_TYPE.PET_HULI) || (roleType == Common.ROLE_TYPE.PET_TUZI))
        {
            nAttack = StatConstant.petAttackBasicHurt + ((nLevel - 1) * StatConstant.petAttackUpgradeHurt);
            nLife = GlobalConstant.G_MaxRoleLife[(int)roleType];
        }
        // The cast to float before dividing keeps the fraction the sliders need, where integer
        // division would give 0.
        float fLife = ((float)nLife) / ((float)GlobalConstant.G_MaxRoleLife[(int)roleType]);
        float fAttack = ((float)nAttack) / ((float)GlobalConstant.G_MaxRoleAttack[(int)roleType]);
        this._showRoleLifeAttackValue(nLife, nAttack, fLife, fAttack);
    }

    public void ShowRoleLevel(Common.ROLE_TYPE roleType)
    {
        int nLevel = DataReadWrite.GetSingleton().GetRoleLevel(roleType);
        // Below the cap the level number is shown; at the cap a "Max" sprite replaces the
        // background and the number is cleared.
        if (nLevel < GlobalConstant.G_MaxRoleLevel[(int)roleType])
        {
            this._roleLevelBg.GetComponent<UISprite>().enabled = true;
            this._roleLevelBg.transform.FindChild("Max").GetComponent<UISprite>().enabled = false;
            this._roleLevelBg.transform.FindChild("RoleLevel").GetComponent<UILabel>().text = nLevel.ToString();

            // Only pets keep the upgrade button, enabled below the cap and disabled at it; other
            // roles hide it.
            if ((roleType == Common.ROLE_TYPE.PET_HULI) || (roleType == Common.ROLE_TYPE.PET_TUZI))
            {
                _upgradeBtn.GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                _upgradeBtn.SetActive(false);
            }
        }
        else
        {
            this._roleLevelBg.GetComponent<UISprite>().enabled = false;
            this._roleLevelBg.transform.FindChild("Max").GetComponent<UISprite>().enabled = true;
            this._roleLevelBg.transform.FindChild("RoleLevel").GetComponent<UILabel>().text = string.Empty;
            if ((roleType == Common.ROLE_TYPE.PET_HULI) || (roleType == Common.ROLE_TYPE.PET_TUZI))
            {
                _upgradeBtn.GetComponent<UIButton>().isEnabled = false;
            }
            else
            {
                _upgradeBtn.SetActive(false);
            }
        }
    }

    public void ShowRoleNextLevel(Common.ROLE_TYPE roleType)
    {
        int roleLevel = DataReadWrite.GetSingleton().GetRoleLevel(roleType);
        // An inactive role counts as level 0, so its label reads "LV1" and ShowNextLevelNeedPanTao
        // shows the activation price.
        if (!DataReadWrite.GetSingleton().GetActivedRole(roleType))
        {
            roleLevel = 0;
        }
        int maxLevel = GlobalConstant.G_MaxRoleLevel[(int)roleType];
        // Example: with a cap of 10, level 9 shows "LV10" and level 10 shows "MAX".
        if ((roleLevel + 1) > maxLevel)
        {
            this._nextLevel.GetComponent<UILabel>().text = "MAX";
            this.ShowNextLevelNeedPanTao(roleType, true);
        }
        else
        {
            this._nextLevel.GetComponent<UILabel>().text = "LV" + (roleLevel + 1);
            this.ShowNextLevelNeedPanTao(roleType, false);
        }
    }

    public void ShowRoleActive(Common.ROLE_TYPE roleType)
    {
        bool activedRole = DataReadWrite.GetSingleton().GetActivedRole(roleType);
        if (activedRole)
        {
            if ((roleType == Common.ROLE_TYPE.PET_HULI) || (roleType == Common.ROLE_TYPE.PET_TUZI))
            {
                _upgradeBtn.SetActive(true);
            }
            else
            {
                _upgradeBtn.SetActive(false);
            }
            this._activeBtn.SetActive(false);
            this._roleToBeActive.GetComponent<UISprite>().enabled = false;
            // Active roles can be chosen for battle; ShowRoleBattle turns this off again when the
            // role is already the battle role.
            this._battleBtn.GetComponent<UIButton>().isEnabled = true;
        }
        else
        {
            this._upgradeBtn.SetActive(false);
            this._activeBtn.SetActive(true);
            this._roleToBeActive.GetComponent<UISprite>().enabled = true;
            this._battleBtn.GetComponent<UIButton>().isEnabled = false;
        }
    }

    public virtual void ShowRoleBattle(Common.ROLE_TYPE roleType)
    {
        Common.ROLE_TYPE curBattleRole = DataReadWrite.GetSingleton().GetCurBattleRole();
        // The badge appears only on the saved battle role, whose battle button is then disabled.
        if (curBattleRole == roleType)
        {
            this._roleBattle.GetComponent<UISprite>().enabled = true;
            this._battleBtn.GetComponent<UIButton>().isEnabled = false;
        }
        else
        {
            this._roleBattle.GetComponent<UISprite>().enabled = false;
        }
    }

    public void ShowNextLevelNeedPanTao(Common.ROLE_TYPE roleType, bool ifMax)
    {
        bool activedRole = DataReadWrite.GetSingleton().GetActivedRole(roleType);
        // Row 0 of roleActivePrice holds activation prices, row 1 the activation currency and row
        // 2 the upgrade currency, each by role index.
        int price = StatConstant.roleActivePrice[0][(int)roleType];
        // Both are cleared first, so an active role that is not a pet, or one at the cap, shows no
        // price.
        this._nextLevelNeedPanTao.GetComponent<UILabel>().text = string.Empty;
        this._panTao.GetComponent<UISprite>().enabled = false;
        if (!activedRole)
        {
            this._nextLevelNeedPanTao.GetComponent<UILabel>().text = price.ToString();
            this._panTao.GetComponent<UISprite>().enabled = true;
            this._panTao.GetComponent<UISprite>().spriteName = upgradeSpriteName[StatConstant.roleActivePrice[1][(int)roleType]];
        }
        else if (!ifMax)
        {
            if ((roleType == Common.ROLE_TYPE.PET_TUZI) || (roleType == Common.ROLE_TYPE.PET_HULI))
            {
                int nLevel = DataReadWrite.GetSingleton().GetRoleLevel(roleType);
                // Indexed by the current level, so entry n is the cost of going from level n to n
                // + 1.
                price = StatConstant.petUpgradePrice[nLevel];
                this._nextLevelNeedPanTao.GetComponent<UILabel>().text = price.ToString();
                this._panTao.GetComponent<UISprite>().enabled = true;
                this._panTao.GetComponent<UISprite>().spriteName = upgradeSpriteName[StatConstant.roleActivePrice[2][(int)roleType]];
            }
        }
    }

    private void _showRoleLifeAttackValue(int nLife, int nAttack, float fLife, float fAttack)
    {
        this._LifeAttackObj.transform.FindChild("AttackBar").GetComponent<UISlider>().value = fAttack;
        this._LifeAttackObj.transform.FindChild("LifeBar").GetComponent<UISlider>().value = fLife;
        this._LifeAttackObj.transform.FindChild("LifeValue").GetComponent<UILabel>().text = nLife.ToString();
        this._LifeAttackObj.transform.FindChild("AttackValue").GetComponent<UILabel>().text = nAttack.ToString();
    }

    /// <summary>
    /// Example: (5, 2) shows "+5" for life and "+2" for attack.
    /// </summary>
    public void ShowRoleLifeAttackValueAdd(int nLife, int nAttack)
    {
        this._LifeAttackObj.transform.FindChild("LifeAdd").GetComponent<UILabel>().text = "+" + nLife;
        this._LifeAttackObj.transform.FindChild("AttackAdd").GetComponent<UILabel>().text = "+" + nAttack;
    }

    /// <summary>
    /// The two pets reuse stage entries 0 and 1, so PET_HULI shows the same stage and bonuses as
    /// ROLE_HOUZI.
    /// </summary>
    public void ShowRoleSpecialAttribute(Common.ROLE_TYPE roleType)
    {
        switch (roleType)
        {
            case Common.ROLE_TYPE.ROLE_HOUZI:
                this._showRoleSpecialAttribute(0, this.G_RoleAttackAddP[0], this.G_PanTaoAddP[0]);
                break;

            case Common.ROLE_TYPE.ROLE_BAIGUJING:
                this._showRoleSpecialAttribute(1, this.G_RoleAttackAddP[1], this.G_PanTaoAddP[1]);
                break;

            case Common.ROLE_TYPE.ROLE_LONGNV:
                this._showRoleSpecialAttribute(2, this.G_RoleAttackAddP[2], this.G_PanTaoAddP[2]);
                break;

            case Common.ROLE_TYPE.ROLE_CHANGE:
                this._showRoleSpecialAttribute(3, this.G_RoleAttackAddP[3], this.G_PanTaoAddP[3]);
                break;

            case Common.ROLE_TYPE.PET_HULI:
                this._showRoleSpecialAttribute(0, this.G_RoleAttackAddP[0], this.G_PanTaoAddP[0]);
                break;

            case Common.ROLE_TYPE.PET_TUZI:
                this._showRoleSpecialAttribute(1, this.G_RoleAttackAddP[1], this.G_PanTaoAddP[1]);
                break;

            default:
                break;
        }
    }

    private void _showRoleSpecialAttribute(int nLevel, int roleAttackAdd, int panTaoAdd)
    {
        // A negative value or one larger than the table length only logs the error and leaves the
        // three labels unchanged.
        if ((nLevel > this.G_GameLevelStr.Length) || (nLevel < 0))
        {
            NGUIDebug.Log(new object[] { "ShowRoleSpecialAttribute Error with wrong nLevel" + nLevel });
        }
        else
        {
            this._dispObj[0].GetComponent<UILabel>().text = this.G_GameLevelStr[nLevel];
            this._dispObj[1].GetComponent<UILabel>().text = "+" + roleAttackAdd + "%";
            this._dispObj[2].GetComponent<UILabel>().text = "+" + panTaoAdd + "%";
        }
    }

    public virtual void OnMouseClick(GameObject btn)
    {
        AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.BUTTON_CLICK, GameUIMngr.GetSingleton().audioSourceCommon);
        // The button is told apart by its GameObject name; any other name only plays the click
        // sound.
        switch (btn.name)
        {
            case "BattleBtn":
                {
                    // The battle role is saved and copied into GameUIMngr, then ShowRole redraws
                    // so the badge and battle button update.
                    DataReadWrite.GetSingleton().SaveCurBattleRole((Common.ROLE_TYPE)this.mCurRoleIndex);
                    GameUIMngr.GetSingleton().mCurRoleIndex = this.mCurRoleIndex;
                    this.ShowRole((Common.ROLE_TYPE)this.mCurRoleIndex);
                    break;
                }
            case "ActiveRoleBtn":
                {
                    this.ActiveRole(this.mCurRoleIndex);
                    break;
                }
            case "UpgradeRoleBtn":
                {
                    this.UpgradeRole(this.mCurRoleIndex);
                    break;
                }
        }
    }

    public virtual void UpgradeRole(int roleIndex)
    {
        bool ifSuccess = false;
        // The level before the upgrade picks the price of the next step.
        int nLevel = DataReadWrite.GetSingleton().GetRoleLevel((Common.ROLE_TYPE)roleIndex);
        int upgradePrice = StatConstant.petUpgradePrice[nLevel];
        // Paid in the upgrade currency the panel shows (roleActivePrice row 2).
        ProcessTrans(roleIndex, ref ifSuccess, upgradePrice, StatConstant.roleActivePrice[2][roleIndex]);
        // On failure ProcessTrans has already shown a tip, and nothing is saved.
        if (ifSuccess)
        {
            AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.SOUND_UPGRADE, GameUIMngr.GetSingleton().audioSourceCommon);
            // The new level is saved locally before the server is told, and then the level, next
            // level and stat sections are redrawn.
            nLevel++;
            DataReadWrite.GetSingleton().SaveRoleLevel((Common.ROLE_TYPE)roleIndex, nLevel);
            HttpService.GetSingleton().UpgradeRole((Common.ROLE_TYPE)roleIndex);
            this.ShowRoleLevel((Common.ROLE_TYPE)roleIndex);
            this.ShowRoleNextLevel((Common.ROLE_TYPE)roleIndex);
            this.ShowRoleLifeAttackValue((Common.ROLE_TYPE)roleIndex);
        }
    }

    public virtual void ActiveRole(int roleIndex)
    {
        bool ifSuccess = false;
        // Priced from row 0 and paid in the currency given in row 1.
        int activePrice = StatConstant.roleActivePrice[0][roleIndex];
        ProcessTrans(roleIndex, ref ifSuccess, activePrice, StatConstant.roleActivePrice[1][roleIndex]);
        if (ifSuccess)
        {
            AudioManager.GetSingleton().PlaySoundOnce(Common.COMMON_SOUND.SOUND_UPGRADE, GameUIMngr.GetSingleton().audioSourceCommon);
            DataReadWrite.GetSingleton().SaveRoleActive((Common.ROLE_TYPE)roleIndex, true);
            // The view is refreshed before the server call: the next level and its price, then the
            // activation parts.
            this.ShowRoleNextLevel((Common.ROLE_TYPE)roleIndex);
            this.ShowRoleActive((Common.ROLE_TYPE)roleIndex);
            HttpService.GetSingleton().ActivateRole((Common.ROLE_TYPE)roleIndex);
        }
    }

    /// <summary>
    /// ifSuccess is set only when a deduction happens, so a caller's false stays false on failure.
    /// Balances are read from DataReadWrite and deducted through GameUIMngr. Example: with 100
    /// PanTao and price 30, PanTao is reduced by 30 and the call succeeds; at price 120 the
    /// not-enough tip appears instead.
    /// </summary>
    private static void ProcessTrans(int roleIndex, ref bool ifSuccess, int activePrice, int buyType = 0)
    {
        if (buyType == 0)
        {
            if (DataReadWrite.GetSingleton().GetPanTao() >= activePrice)
            {
                GameUIMngr.GetSingleton().PanTao -= activePrice;
                ifSuccess = true;
            }
            else
            {
                GameTipMngr.GetSingleton().ShowTip(GameTipMngr.TIP_TYPE.TIP_NOT_ENOUGH_PANTAO);
            }
        }
        else if (DataReadWrite.GetSingleton().GetCoin() >= activePrice)
        {
            GameUIMngr.GetSingleton().Coin -= activePrice;
            ifSuccess = true;
        }
        else
        {
            GameTipMngr.GetSingleton().ShowTip(GameTipMngr.TIP_TYPE.TIP_NOT_ENOUGH_COIN);
        }

    }
}
