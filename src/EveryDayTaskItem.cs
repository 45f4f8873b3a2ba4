/*
 * Shows one of three daily tasks, chosen by the object's name: ItemTask1, ItemTask2 or ItemTask3.
 * Task 1 counts monsters killed, 2 counts metres run and 3 counts peaches collected, each read per
 * tier from DataReadWrite. IniItem picks the first tier not yet claimed, sets the button's look
 * from its state, and fills in the target and award from GlobalConstant. A click claims that tier:
 * it writes -1 for it, adds the award to GameUIMngr.PanTao at once with no HttpService request,
 * and reruns IniItem to move to the next tier.
 */
using UnityEngine;
using Com.MelteZa.XiYou.Common;
public class EveryDayTaskItem : MonoBehaviour {
    public GameObject PrizeBtn;
    public GameObject PrizeValue;
    public GameObject DispObj;
    public GameObject Icon;
    public GameObject NameObj;


    public int mTaskIndex;
    private int mItemIndex;

    void Awake()
    {
        GameObject go = gameObject;
        // The suffix after the eight characters of "ItemTask" is the task number, so "ItemTask2"
        // gives "2". int.Parse throws if the suffix is not numeric.
        string mName = gameObject.name.Substring(8);

        PrizeBtn = go.transform.FindChild("PrizeBtn").gameObject;
        PrizeValue = PrizeBtn.transform.FindChild("num").gameObject;
        DispObj = go.transform.FindChild("Disp").gameObject;
        Icon = go.transform.FindChild("Icon").gameObject;
        NameObj = go.transform.FindChild("Name").gameObject;

        mItemIndex = int.Parse(mName);



        string name = Localization.Get("TASK_EVERYDAY_TASK_" + mName);
        string disp = Localization.Get("TASK_EVERYDAY_TASK_DISP_" + mName);

        NameObj.GetComponent<UILabel>().text = name;
        DispObj.GetComponent<UILabel>().text = disp;

        UIEventListener.Get(PrizeBtn).onClick = OnBtnClick;
        ini();

    }

    private void ini() {
        // Any name other than ItemTask1 and ItemTask2 is treated as task 3.
        if (gameObject.name == "ItemTask1")
        {
            IniItem(1);
        }
        else if (gameObject.name == "ItemTask2")
        {
            IniItem(2);
        }
        else
        {
            IniItem(3);
        }
    }

    private void IniItem(int index)
    {
        mTaskIndex = 0;

        // The first two entries of each GlobalConstant row are skipped, so a row of length 5 holds
        // tiers 0 to 2. With states -1, 1, 0 the loop stops at tier 1. If every tier is -1,
        // mTaskIndex stays on the last tier; if the row has two or fewer entries, it stays 0.
        for (int i = 0; i < GlobalConstant.G_DailyTask[index - 1].Length - 2; i++)
        {
            int taskNum = stateOfTask(index, i);
            if (taskNum != -1)
            {
                mTaskIndex = i;
                break;
            }
            else
            {
                mTaskIndex = i;
            }
        }
        int taskState = stateOfTask(index, mTaskIndex);
        // A state other than -1, 0 or 1 leaves the button as it was.
        if (taskState == 0 || taskState == -1)
        {
            PrizeBtn.GetComponent<UIButton>().isEnabled = false;
            PrizeBtn.transform.FindChild("icon").GetComponent<UISprite>().alpha = 0.5f;
            PrizeBtn.transform.FindChild("num").GetComponent<UILabel>().alpha = 0.5f;
        }
        else if (taskState == 1)
        {
            PrizeBtn.GetComponent<UIButton>().isEnabled = true;
            PrizeBtn.transform.FindChild("icon").GetComponent<UISprite>().alpha = 1f;
            PrizeBtn.transform.FindChild("num").GetComponent<UILabel>().alpha = 1f;
        }


        string disp = Localization.Get("TASK_EVERYDAY_TASK_DISP_" + index);
        int taskValue = GlobalConstant.G_DailyTask[index - 1][mTaskIndex + 2];
        // Each "#" in the localized text is replaced by the tier's target.
        disp = disp.Replace("#", taskValue.ToString());
        DispObj.GetComponent<UILabel>().text = disp;

        int awardValue = GlobalConstant.G_DailyTask_Award[index - 1][mTaskIndex + 2];
        PrizeValue.GetComponent<UILabel>().text = awardValue.ToString();
    }

    private int stateOfTask(int index, int i) {
        int taskNum =0;
        // An index outside 1 to 3 yields 0, which IniItem shows as grayed.
        if(index ==1){
            taskNum = DataReadWrite.GetSingleton().GetEveryDayTaskKillMonster(i);
        }
        else if(index == 2){
            taskNum = DataReadWrite.GetSingleton().GetEveryDayTaskRunMeter(i);
        }
        else if(index == 3)
        {
            taskNum = DataReadWrite.GetSingleton().GetEveryDayTaskCollectPanTao(i);
        }
        return taskNum;
    }


    // Use this for initialization
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnBtnClick(GameObject go)
    {
        switch (gameObject.name) {
            case "ItemTask1":{
                    DataReadWrite.GetSingleton().SaveEveryDayTaskKillMonster(mTaskIndex,-1);
                    GameUIMngr.GetSingleton().PanTao = GameUIMngr.GetSingleton().PanTao + GlobalConstant.G_DailyTask_Award[mItemIndex-1][mTaskIndex+2];
                IniItem(1);
                    
                    break;
                }
            case "ItemTask2":{

                   DataReadWrite.GetSingleton().SaveEveryDayTaskRunMeter(mTaskIndex, -1);
                GameUIMngr.GetSingleton().PanTao = GameUIMngr.GetSingleton().PanTao + GlobalConstant.G_DailyTask_Award[mItemIndex-1][mTaskIndex+2];
                IniItem(2);

                    
                    break;
                }
            case "ItemTask3":
                {

                    DataReadWrite.GetSingleton().SaveEveryDayTaskCollectPanTao(mTaskIndex, -1);
                    GameUIMngr.GetSingleton().PanTao = GameUIMngr.GetSingleton().PanTao + GlobalConstant.G_DailyTask_Award[mItemIndex-1][mTaskIndex+2];
                    IniItem(3);

                    break;
                }
        
        }

    }
}
