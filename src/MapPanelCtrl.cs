/*
 * Level-select map with six level buttons found by name. Only levels up to the saved best one can
 * be selected, and the chosen level is stored when the start button is pressed.
 */
using UnityEngine;

public class MapPanelCtrl : MonoBehaviour
{
    private int mSelectedTaskLevel;
    private int mBestTaskLevel;
    public GameObject[] mTaskLevel = new GameObject[6];

	void Start () 
    {
        mSelectedTaskLevel = DataReadWrite.GetSingleton().GetBestTaskLevel();
        mBestTaskLevel = mSelectedTaskLevel;
        for(int i = 0; i < mTaskLevel.Length; i++)
        {
            // Buttons must be named TaskLevel1 to TaskLevel6, with slot i holding TaskLevel(i+1).
            mTaskLevel[i] = GameObject.Find("TaskLevel" + (i + 1));
            UIEventListener.Get(mTaskLevel[i]).onClick = OnTaskClick;
        }
        SelectTaskLevel(mSelectedTaskLevel);
        UIEventListener.Get(GameObject.Find("TaskStart_Btn")).onClick = OnGameStart;
	}
	
	void Update () {
	
	}

    private void SelectTaskLevel(int index)
    {
        for (int i = 0; i < mTaskLevel.Length; i++)
        {
            // The selected level is enlarged to 1.3 and fully opaque, and levels above the best
            // are dimmed to 0.7 alpha. Other unlocked levels only get their scale reset.
            if (i == index)
            {
                mTaskLevel[i].transform.localScale = new Vector3(1.3f, 1.3f, 1);
                mTaskLevel[i].GetComponent<UISprite>().alpha = 1f;
            }
            else if(i > mBestTaskLevel)
            {
                mTaskLevel[i].transform.localScale = new Vector3(1, 1, 1);
                mTaskLevel[i].GetComponent<UISprite>().alpha = 0.7f;
            }
            else
            {
                mTaskLevel[i].transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }

    private void OnTaskClick(GameObject go)
    {
        string tmp = go.name;
        // Index 9 is the first character after "TaskLevel", so "TaskLevel4" gives "4" and level 3;
        // only one digit is read.
        tmp = tmp.Substring(9, 1);
        int level = int.Parse(tmp) - 1;
        
        // 只允许开启已解锁关卡
        if (level <= mBestTaskLevel)
        {
            mSelectedTaskLevel = level;
            SelectTaskLevel(mSelectedTaskLevel);
        }
    }

    private void OnGameStart(GameObject go)
    {
        DataReadWrite.GetSingleton().SaveSelectedTaskLevel(mSelectedTaskLevel);
    }
}
