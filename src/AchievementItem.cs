/*
 * Shows one achievement row: ShowItem fills the labels, icon and prize, and reads the saved state
 * for the achievement to set the check mark and whether the prize button can be clicked. A click
 * grays the button and hands this component to HttpService.GetTaskAward. getTaskAward then credits
 * the prize to GameUIMngr, stores state -1 and posts player info. Awake must run before ShowItem,
 * since it looks up the child objects that the other methods use.
 */
using UnityEngine;
using Com.MelteZa.XiYou.Common;
public class AchievementItem : MonoBehaviour {

    public GameObject PrizeBtn;
    public GameObject NameObj;
    public GameObject DispObj;
    public GameObject Icon;
    public GameObject Mark;
    private int mAchievementIndex;

    public int PrizeNum;
    public string PrizeType;

	// Use this for initialization
    void Awake()
    {
        GameObject go = gameObject;

        // Each child named here must exist under this object; FindChild returns null otherwise,
        // and reading gameObject from null throws.
        PrizeBtn = go.transform.FindChild("PrizeBtn").gameObject;
        DispObj = go.transform.FindChild("Disp").gameObject;
        Icon = go.transform.FindChild("Icon").gameObject;
        NameObj = go.transform.FindChild("Name").gameObject;
        Mark = go.transform.FindChild("Mark").gameObject;

        UIEventListener.Get(PrizeBtn).onClick = OnBtnClick;

    }
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowItem(int achievementIndex, string name, string disp, string icon, string prizeType, int prizeNum)
    {

		mAchievementIndex = achievementIndex;

        PrizeNum = prizeNum;

        NameObj.GetComponent<UILabel>().text = name;
        DispObj.GetComponent<UILabel>().text = disp;
        Icon.GetComponent<UISprite>().spriteName = icon;
        // State 0 grays the button and hides the mark. State 1 enables the button and shows the
        // mark. Any other value, such as the -1 written by getTaskAward, grays the button and
        // shows the mark.
        int Curnum = DataReadWrite.GetSingleton().GetAchievementState(GlobalConstant.G_Achievement_ID[mAchievementIndex]);
        bool isgray = false;
        if (Curnum == 0)
        {
            isgray = true;
            
            Mark.SetActive(false);
        }
        else if (Curnum == 1)
        {
            Mark.SetActive(true);
        }
        else
        {
            isgray = true;
            
            Mark.SetActive(true);
        }
        gray(isgray);
		PrizeType = prizeType;
        // Only "pantao" and "jinbi" change the sprite; any other type keeps the sprite the prefab
        // already had.
        switch (PrizeType)
        {
            case "pantao":
                {
                PrizeBtn.transform.FindChild("icon").GetComponent<UISprite>().spriteName = "PanTaoBg";
                break;
                }
            case "jinbi":
                {
                PrizeBtn.transform.FindChild("icon").GetComponent<UISprite>().spriteName = "CoinBg";
                break;
                }
        }

        PrizeBtn.transform.FindChild("num").GetComponent<UILabel>().text = PrizeNum.ToString();
    }
   
    void OnBtnClick(GameObject go)
    {
        // The button is disabled before the request goes out, so repeated clicks do not send it
        // again.
        gray(true);
        HttpService.GetSingleton().GetTaskAward(Common.TASK_BIG_TYPE.ACHIEVEMENT_TASK, mAchievementIndex, this);
    }

    public void getTaskAward()
    {
        switch (PrizeType)
        {
            case "pantao":
                {
                    GameUIMngr.GetSingleton().PanTao += PrizeNum;
                    break;
                }
            case "jinbi":
                {
                    GameUIMngr.GetSingleton().Coin += PrizeNum;
                    break;
                }
        }
		// Storing -1 marks the prize as taken, so a later ShowItem for this index shows it grayed
		// with the mark.
		DataReadWrite.GetSingleton().SaveAchievementState(GlobalConstant.G_Achievement_ID[mAchievementIndex] , -1);

		gray(true);
		
		HttpService.GetSingleton().PostPlayerInfo();

    }

    public void gray(bool isGray){
		
		if(isGray){
            PrizeBtn.GetComponent<UIButton>().isEnabled = false;
            PrizeBtn.transform.FindChild("icon").GetComponent<UISprite>().alpha = 0.5f;
            PrizeBtn.transform.FindChild("num").GetComponent<UILabel>().alpha = 0.5f;
        }
		else
		{
            PrizeBtn.GetComponent<UIButton>().isEnabled = true;
            PrizeBtn.transform.FindChild("icon").GetComponent<UISprite>().alpha = 1f;
            PrizeBtn.transform.FindChild("num").GetComponent<UILabel>().alpha = 1f;

        }

	}
}
