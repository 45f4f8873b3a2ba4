/*
 * Holds statics for the rank view and a prefab loader. Awake clears the statics, and Start points
 * traParent at the UI root and registers this instance.
 */
using UnityEngine;

public class GameViewRank : MonoBehaviour 
{
	public static GameViewRank gameViewRank;
	public static GameObject gobjMessage;
	public static Transform traParent=null;

	void Awake()
	{
		// Resetting in Awake drops objects left from an earlier load of the scene.
		gobjMessage = null;
		traParent = null;
		RankUIController.gobjOldSelect = null;
	}

	// Use this for initialization
	void Start () 
	{
		traParent = GameObject.Find("UI Root").transform;
		gameViewRank = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	
	/// <summary>
	/// Yields null for a null parent, a null path or a failed load. Otherwise the object is
	/// reparented and placed at (x, y, z) with identity rotation and unit scale.
	/// </summary>
	public static GameObject LoadResourcesGameObject(string path, Transform gobjParent, float x = 0 ,float y = 0 ,float z = 0) 
	{
		GameObject gobj = null;
		if(gobjParent != null && path != null)
		{
			gobj = LoadResourcesGameObject(path);
			
			if(gobj != null)  	
			{
				gobj.transform.parent = gobjParent;
				gobj.transform.localPosition = new Vector3(x , y , z );
				gobj.transform.localScale = Vector3.one;
				
				gobj.transform.localRotation = Quaternion.Euler(Vector3.zero);
				gobj.transform.localScale = Vector3.one;
			}
		}
		return gobj;
	}
	
	public static GameObject LoadResourcesGameObject(string path)
	{
		UnityEngine.Object obj = Resources.Load(path);
		if(obj == null)
		{
			Debug.LogError("LoadResourcesGameObject Error:"+path);
			return null;
		}
		
		return path != null ? GameObject.Instantiate(obj) as GameObject : null;
	}
	
}
