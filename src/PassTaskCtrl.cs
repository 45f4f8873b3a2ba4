/*
 * Shows the current stage's task group: its icon, a localized title, a checkbox and target line
 * for each task item, and a prize button for coins and peaches. Init picks the stage, reads saved
 * states from DataReadWrite and numbers from GlobalConstant, and sets the button's look. Awake
 * calls Init, and getTaskAward calls it again after crediting a prize so the panel moves on to the
 * next stage. A click grays the button and hands this component to HttpService.GetTaskAward with
 * TASK_BIG_TYPE.SET_TASK.
 */
using UnityEngine;
using Com.MelteZa.XiYou.Common;

public class PassTaskCtrl : MonoBehaviour {

    /// <summary>
    /// 一大关任务对应着一个ICON   目前只有一种图标，如果以后有多种图标还需要为每一种关卡显示不同的图标
    /// </summary>
    int PassTaskIndex = 0;
    /// <summary>
    /// Indexed by PassTaskIndex, which Init keeps at 0 or 1, so both entries must stay.
    /// </summary>
    static string[] IconName = new string[2] { "TaskIcon", "TaskIcon" };
    GameObject PassName;
    GameObject Icon;
    GameObject TaskItemParent;

    private GameObject PrizeBtn;
    private GameObject prizeCoin;
    private GameObject prizePantao;

    void Init()
    {
        Icon = transform.FindChild("IconBg").FindChild("Icon").gameObject;
        PassName = transform.FindChild("TitleBg").FindChild("Label").gameObject;
        TaskItemParent = transform.FindChild("TitleBg").FindChild("Grid").gameObject;

        PrizeBtn = transform.FindChild("PrizeBtn").gameObject;

        // Assigning replaces the handler, so calling Init again does not stack click handlers.
        UIEventListener.Get(PrizeBtn).onClick = OnBtnClick;

        prizeCoin = PrizeBtn.transform.FindChild("Grid").FindChild("CoinValue").FindChild("num").gameObject;
        prizePantao = PrizeBtn.transform.FindChild("Grid").FindChild("PanTaoValue").FindChild("num").gameObject;

        // Stops at the first of the two stages whose saved state is not -1. If both are -1, it
        // stays on stage 1, the last one; for example, states -1, 0 give index 1.
        for (int i = 0; i < 2; i++)
        {
            //如果这一关的任务还没完成，则PassTaskIndex = 此关索引；完成则PassTaskIndex = 下一关索引
            int finishIndex = DataReadWrite.GetSingleton().GetPassTask(i);
            if (finishIndex != -1)
            {
                PassTaskIndex = i;
                break;
            }
            else
            {
                PassTaskIndex = i;
            }
        }

        Icon.GetComponent<UISprite>().spriteName = IconName[PassTaskIndex];

        // Stage index 1 gives the key TASK_PASS_NAME_2.
        string key = "TASK_PASS_NAME_" + (PassTaskIndex + 1).ToString();
        PassName.GetComponent<UILabel>().text = Localization.Get(key);

        // There is one task item per child of the Grid. Child i is checked only when its saved
        // state is 1, and it takes its target from column i+2 of the stage's G_SetTask row. So on
        // stage 0, child 0 uses column 2 and the key TASK_PASS1_ITEM_0.
        for (int i = 0; i < TaskItemParent.transform.childCount; i++)
        {
            Transform tr = TaskItemParent.transform.GetChild(i);
            int state = DataReadWrite.GetSingleton().GetPassTaskItemState(PassTaskIndex, i);


            UIToggle toggle = tr.GetComponent<UIToggle>();
            if (state == 1)
            {
                toggle.value = true;
            }
            else
            {
                toggle.value = false;
            }


            string Key = "TASK_PASS" + (PassTaskIndex + 1).ToString() + "_ITEM_" + i.ToString();
            
            string Disp = Localization.Get(Key);
            int Num = GlobalConstant.G_SetTask[PassTaskIndex][i+2];
            Disp = Disp.Replace("#", Num.ToString());
            tr.FindChild("Display").GetComponent<UILabel>().text = Disp;
        }

        int awardstate = DataReadWrite.GetSingleton().GetPassTask(PassTaskIndex);
        // Only state 1 makes the prize claimable; 0, -1 or any other value grays it.
        if (awardstate == 1)
        {
            gray(false);
            PrizeBtn.GetComponent<UIButton>().isEnabled = true;

        }
        else if (awardstate == 0)
        {
            gray(true);
            PrizeBtn.GetComponent<UIButton>().isEnabled = false;
        }
        else {
            gray(true);
            PrizeBtn.GetComponent<UIButton>().isEnabled = false;
        }

        // Column 3 of the award row holds coins and column 2 holds peaches; getTaskAward reads the
        // same columns.
        int coinValue = GlobalConstant.G_SetTask_Award[PassTaskIndex][3];
        int pantaoValue = GlobalConstant.G_SetTask_Award[PassTaskIndex][2];
        prizeCoin.GetComponent<UILabel>().text = coinValue.ToString();
        prizePantao.GetComponent<UILabel>().text = pantaoValue.ToString();
    }

    void OnBtnClick(GameObject go)
    {
        gray(true);
        HttpService.GetSingleton().GetTaskAward(Common.TASK_BIG_TYPE.SET_TASK, PassTaskIndex, this);
    }

    public void getTaskAward()
    {
        // Writing -1 marks the stage as claimed, so the Init call below skips it and shows the
        // next stage.
        DataReadWrite.GetSingleton().SavePassTask(PassTaskIndex, (-1));
        int coin = Com.MelteZa.XiYou.Common.GlobalConstant.G_SetTask_Award[PassTaskIndex][3];
        int pantao = Com.MelteZa.XiYou.Common.GlobalConstant.G_SetTask_Award[PassTaskIndex][2];

        GameUIMngr.GetSingleton().Coin += coin;
        GameUIMngr.GetSingleton().PanTao += pantao;

        HttpService.GetSingleton().PostPlayerInfo();

        Init();
    }
    void Awake()
    {
        Init();
    }
    void Start()
    {
        
    }
    public void gray(bool isGray)
    {

        if (isGray)
        {
            // Every child touched here must exist under PrizeBtn, or FindChild returns null and
            // the call throws.
            PrizeBtn.transform.FindChild("Grid").FindChild("CoinValue").FindChild("icon").GetComponent<UISprite>().alpha = 0.5f;
            PrizeBtn.transform.FindChild("Grid").FindChild("CoinValue").FindChild("num").GetComponent<UILabel>().alpha = 0.5f;
            PrizeBtn.transform.FindChild("Grid").FindChild("PanTaoValue").FindChild("icon").GetComponent<UISprite>().alpha = 0.5f;
            PrizeBtn.transform.FindChild("Grid").FindChild("PanTaoValue").FindChild("num").GetComponent<UILabel>().alpha = 0.5f;
            PrizeBtn.GetComponent<UIButton>().isEnabled = false;
            PrizeBtn.transform.FindChild("Sprite").GetComponent<UISprite>().alpha = 0.5f;
        }
        else
        {
            PrizeBtn.transform.FindChild("Grid").FindChild("CoinValue").FindChild("icon").GetComponent<UISprite>().alpha = 1f;
            PrizeBtn.transform.FindChild("Grid").FindChild("CoinValue").FindChild("num").GetComponent<UILabel>().alpha = 1f;
            PrizeBtn.transform.FindChild("Grid").FindChild("PanTaoValue").FindChild("icon").GetComponent<UISprite>().alpha = 1f;
            PrizeBtn.transform.FindChild("Grid").FindChild("PanTaoValue").FindChild("num").GetComponent<UILabel>().alpha = 1f;
            PrizeBtn.GetComponent<UIButton>().isEnabled = true;
            PrizeBtn.transform.FindChild("Sprite").GetComponent<UISprite>().alpha = 1f;
        }
       
    }
}
