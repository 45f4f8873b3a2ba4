/*
 * Builds the achievement list once, from Awake. It sets the header to the localized title with the
 * saved count out of 21. Then, for each entry of GlobalConstant.G_Achievement_Num, it creates an
 * ItemAchievement prefab under List and fills it through AchievementItem.ShowItem.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Com.MelteZa.XiYou.Common;
public class TaskAchievementCtrl : MonoBehaviour {

    ArrayList mNameArr = new ArrayList();
    ArrayList mDispArr = new ArrayList();
	
    GameObject achievementNum;

    void Ini()
    {
        achievementNum = transform.FindChild("Title").FindChild("bgs").FindChild("Label").gameObject;
        int curNum = DataReadWrite.GetSingleton().GetAchievementNum();
        string s = "TASK_ACHIEVEMENT_NAME";
        achievementNum.GetComponent<UILabel>().text = Localization.Get(s) + " " + curNum.ToString() + "/21";
		for (int i=0;i<GlobalConstant.G_Achievement_Num.Length;i++)
		{
			
            string key = "TASK_ACHIEVEMENT_" + i.ToString();
            
            string disp = Localization.Get(key);
            // A target of 0 replaces "#" with an empty string, so the text shows no number.
            string s1 = GlobalConstant.G_Achievement_Num[i] == 0 ? string.Empty : GlobalConstant.G_Achievement_Num[i].ToString();
            disp = disp.Replace("#", s1);
			mDispArr.Add(disp);
            key = "TASK_ACHIEVEMENT_NAME_" + i.ToString();

            disp = Localization.Get(key);
			mNameArr.Add(disp);

			GameObject gridObj = transform.FindChild("List").gameObject;
			// The path is relative to a Resources folder; Resources.Load returns null if nothing
			// is there.
			GameObject asset = (GameObject)Resources.Load("UIPrefab/ItemAchievement");
			GameObject newObj = (GameObject)GameObject.Instantiate(asset);
			newObj.transform.parent = gridObj.transform;
			newObj.transform.localScale = new Vector3(1, 1, 1);
			newObj.transform.localPosition = Vector3.zero;
			((UIGrid)(gridObj.GetComponent(typeof(UIGrid)))).enabled = true;
			
            // mNameArr[i] and mDispArr[i] hold this pass's strings only because both lists start
            // empty and gain one entry per pass.
            newObj.GetComponent<AchievementItem>().ShowItem(i, mNameArr[i] as string, 
                                                                mDispArr[i] as string, 
                                                                GlobalConstant.mIconName[0],
                                                                GlobalConstant.G_Achievement_Award_Type[i],
                                                                GlobalConstant.G_Achievement_Award[i]);
		}
	}
    void Awake()
    {
        Ini();
    }
	// Use this for initialization
	void Start () {
	
	}
	
}
