/*
 * Wires the task panel's back button and two tabs to one handler, which switches on the clicked
 * object's name. The tabs show either the achievement view or the task view, and the task view
 * shows first.
 */
using UnityEngine;
using Com.MelteZa.XiYou.Common;
public class TaskPanelCtrl : MonoBehaviour {
    GameObject mBackBtn;

    GameObject ChengJiuObj;
    GameObject RenWuObj;

    // Use this for initialization
    void Awake()
    {

		
		
        mBackBtn = transform.FindChild("BackBtn").gameObject;
        UIEventListener.Get(mBackBtn).onClick = OnBtnClick;

        // GameObject.Find searches the whole scene and returns only active objects, so ChengjiuObj
        // must be active at Awake to be found before it is hidden.
        GameObject chengjiunBtn = GameObject.Find("TapChengJiuBtn");
        GameObject renwuBtn = GameObject.Find("TapRenWuBtn");

        UIEventListener.Get(chengjiunBtn).onClick = OnBtnClick;
        UIEventListener.Get(renwuBtn).onClick = OnBtnClick;

        ChengJiuObj = GameObject.Find("ChengjiuObj");
        RenWuObj = GameObject.Find("RenWuObj");

        ChengJiuObj.SetActive(false);
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnBtnClick(GameObject go)
    {
        // Names other than these three are ignored.
        switch (go.name)
        {
            case "BackBtn":
                {
                    GameUIMngr.GetSingleton().HideTaskPanelAndBack();
                    break;
                }
            case "TapChengJiuBtn":
                {
                    ChengJiuObj.SetActive(true);
                    RenWuObj.SetActive(false);
                    break;
                }

            case "TapRenWuBtn":
                {
                    ChengJiuObj.SetActive(false);
                    RenWuObj.SetActive(true);
                    break;
                }
        }
        
        
    }
}
