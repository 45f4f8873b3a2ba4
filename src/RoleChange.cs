/*
 * Keeps four role models found by name and shows one at a time. ChangeRole(i) activates entry i (0
 * Monkey, 1 baigujing, 2 longnv, 3 change) and deactivates the rest, and an index outside 0 to 3
 * hides them all.
 */
using UnityEngine;
using System.Collections;

public class RoleChange : MonoBehaviour
{
	private System.Collections.ArrayList mRoleList = new System.Collections.ArrayList();
	
	void Awake () 
	{
		mRoleList.Add(GameObject.Find("Monkey"));
		mRoleList.Add(GameObject.Find("baigujing"));
		mRoleList.Add(GameObject.Find("longnv"));
		mRoleList.Add(GameObject.Find("change"));
		for(int i = 0; i < mRoleList.Count; i++)
		{
			((GameObject)mRoleList[i]).transform.FindChild("Role").renderer.sharedMaterial.renderQueue = -1000;
		}
	}
	
	public void ChangeRole(int index)
	{
		for(int i = 0; i < mRoleList.Count; i++)
		{
			if(index != i)
			{
				((GameObject)mRoleList[i]).SetActive(false);
			}
			else
			{
				((GameObject)mRoleList[i]).SetActive(true);
			}
		}
	}
	
	void Update () 
	{
	}
}
