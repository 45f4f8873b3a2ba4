/*
 * Handles the mail-claim button and provides a helper that instantiates prefabs under a parent.
 * Awake clears the shared statics. Start registers GetAllMail and GetMail as the delegates
 * MailUIController calls.
 */
using UnityEngine;

public class GameViewMail : MonoBehaviour 
{
	public static GameViewMail gameViewMail;
	public static GameObject gobjMail;
	public static GameObject confirmButton;
	public static Transform traParent=null;

	void Awake()
	{
		// Clearing in Awake drops references left over from a previous load of the scene.
		gobjMail = null;
		traParent = null;
		confirmButton = null;
		RankUIController.gobjOldSelect = null;
	}

	// Use this for initialization
	void Start () 
	{
		traParent = GameObject.Find("UI Root").transform;
		gameViewMail = this;
		MailUIController.delegateGetAllMail = GetAllMail;
		MailUIController.delegateGetMail = GetMail;
	}
	public void GetAllMail(GameObject button)
	{
		confirmButton = button;
		// The button stays disabled while the confirm request is sent. Only the empty or missing
		// payload paths re-enable it here.
		button.GetComponent<UIButton> ().isEnabled = false;

		Debug.Log ("领取全部邮件");
		// A missing or empty system-mail payload has nothing to claim, so the activity panel is
		// closed through AllMailClick.
		if (MailUIController.jsonMailXiTong != null) {
			var playLoad = MailUIController.jsonMailXiTong [WebConstant.playLoad];

			//非空，领取
			if (playLoad != null && playLoad.Count > 0) {
				HttpService.GetSingleton().ConfirmAllMail();
			} else {
				confirmButton.GetComponent<UIButton> ().isEnabled = true;
				GameUIMngr.GetSingleton().AllMailClick();
			}
		} else {
			confirmButton.GetComponent<UIButton> ().isEnabled = true;
			GameUIMngr.GetSingleton().AllMailClick();
		}
	}
	public void GetMail(int mailId)
	{
	}
	
	/// <summary>
	/// Returns null when the parent or path is null, or when the resource is missing. Otherwise the
	/// new object is placed at (x, y, z) under the parent with identity rotation and unit scale.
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
