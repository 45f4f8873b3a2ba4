/*
 * Keeps one entry of a scrolled grid highlighted. Awake stores the grid's children in child order
 * in mRoleViewArray, and sends both a press release on an item and the end of centering to
 * ChangeRole. ChangeRole compares the chosen object's name with "Item" plus each position in that
 * array, so item names must follow child order for anything to match. Awake must run before
 * ChangeRole, because until then the array is empty and no name can match.
 */
using System;
using System.Collections;
using UnityEngine;

public class RoleListCtrl : MonoBehaviour
{
    /// <summary>
    /// Grid children in child order; a position here is the index that ChangeRole reports to
    /// GameUIMngr.
    /// </summary>
    private ArrayList mRoleViewArray = new ArrayList();

    public RoleListCtrl()
    {
    }

    private void Awake()
    {
        Transform grid = GameObject.Find("RoleListRollView").transform.FindChild("Grid");
        for (int i = 0; i < grid.childCount; i++)
        {
            mRoleViewArray.Add(grid.GetChild(i).gameObject);
            // onPress fires on both press and release, and OnItemClick acts only on the release,
            // so one tap selects once.
            UIEventListener.Get(grid.GetChild(i).gameObject).onPress = new UIEventListener.BoolDelegate(OnItemClick);
        }
        // Centering on a child ends in ChangeRole too, so scrolling to an item and tapping it
        // select it the same way.
        transform.FindChild("Grid").gameObject.GetComponent<UICenterOnChild>().onFinished = new SpringPanel.OnFinished(OnListRollEnd);
    }

    private void OnItemClick(GameObject role, bool isPress)
    {
        if (!isPress)
        {
            ChangeRole(role);
        }
    }

    public void OnListRollEnd()
    {
        // centeredObject can be null here; ChangeRole then matches no name and changes no item.
        ChangeRole(transform.FindChild("Grid").gameObject.GetComponent<UICenterOnChild>().centeredObject);
    }

    /// <summary>
    /// Selects the item whose name is "Item" plus its index, reports that index to GameUIMngr, and
    /// tints it and its two neighbours. Items further away are hidden.
    /// </summary>
    public void ChangeRole(GameObject role)
    {
        for (int i = 0; i < mRoleViewArray.Count; i++)
        {
            // Example: an object named "Item2" matches at i = 2. A null or unmatched object leaves
            // every item as it was.
            if (role != null && role.name == "Item" + i)
            {
                GameUIMngr.GetSingleton().ChangeRoleIndex(i);
                role.transform.GetChild(0).gameObject.SetActive(true);
                // The selected item gets the lighter grey, and its neighbours get a darker grey
                // below.
                role.transform.GetChild(0).FindChild("Role").renderer.material.color = new Color(0.5882353f, 0.5882353f, 0.5882353f, 1f);
                int prevIndex = i - 1;
                int nextIndex = i + 1;
                // Second pass over all items: j = i - 1 and j = i + 1 stay shown but dimmed, and
                // every other index except i is hidden.
                for (int j = 0; j < mRoleViewArray.Count; j++)
                {
                    if (j == prevIndex)
                    {
                        if (prevIndex >= 0)
                        {
                            (mRoleViewArray[prevIndex] as GameObject).transform.GetChild(0).gameObject.SetActive(true);
                            (mRoleViewArray[prevIndex] as GameObject).transform.GetChild(0).FindChild("Role").renderer.material.color = new Color(0.19607843f, 0.19607843f, 0.19607843f, 1f);
                        }
                    }
                    else if (j == nextIndex)
                    {
                        if (nextIndex <= mRoleViewArray.Count)
                        {
                            (mRoleViewArray[nextIndex] as GameObject).transform.GetChild(0).gameObject.SetActive(true);
                            (mRoleViewArray[nextIndex] as GameObject).transform.GetChild(0).FindChild("Role").renderer.material.color = new Color(0.19607843f, 0.19607843f, 0.19607843f, 1f);
                        }
                    }
                    else if (j != i)
                    {
                        (mRoleViewArray[j] as GameObject).transform.GetChild(0).gameObject.SetActive(false);
                    }
                }
                // Only the first matching index is acted on.
                break;
            }
        }
    }

    private void Start()
    {
    }
}
