/*
 * Opens the shared dialog prefab under traParent, loads the named dialog's lines from a localized
 * string split on '|', sets the two speakers' head sprites and shows the first line. The dialog
 * object, its lines and the current index are static, so only one dialog is tracked at a time.
 * Awake resets the index to 0, and DialogGuide moves it on after writing a line. The helper
 * overloads load a prefab from Resources, instantiate it and, when given a parent, reparent it and
 * reset its transform.
 */
using UnityEngine;

public class Dialog : MonoBehaviour {

	public static Transform traParent;
	public static string[] strDialog;
	void Awake ()
	{
		curDialogIndex = 0;

	}
	// Use this for initialization
	void Start () {
	
	}
	public static void DialogGuide(string strName)
	{
		
		gobjDialog = LoadResourcesGameObject(string.Format("Prefab/Dialog_Common"), traParent);
		gobjDialog.name=string.Empty+ strName;
		
		string strSpriteNameWuKong=string.Empty;
		string strSpriteNameHouZi=string.Empty;
		
		// Names outside the four cases keep strDialog from an earlier call and leave both head
		// sprites empty.
		switch (strName)
		{
			case "Dialog_HuaGuoShan":
				strDialog=Localization.Get (DIALOG_HUAGUOSHAN).Split('|');
				strSpriteNameWuKong="wukong_head";
				strSpriteNameHouZi="houzi_head";
				break;
			case "Dialog_LongGong":
				strDialog=Localization.Get (DIALOG_LONGGONG).Split('|');
				strSpriteNameWuKong="wukong_head";
				strSpriteNameHouZi="houzi_head";
				break;
			case "Dialog_LongWang":
				strDialog=Localization.Get (DIALOG_LONGWANG).Split('|');
				strSpriteNameWuKong="houzi_head";
				strSpriteNameHouZi="wukong_head";
				break;
			case "Dialog_Succ":
				strDialog=Localization.Get (DIALOG_SUCC).Split('|');
				strSpriteNameWuKong="houzi_head";
				strSpriteNameHouZi="wukong_head";
				break;
			default:break;
		}
		
		//设置显示的图片
		UISprite sprtHead= gobjDialog.transform.FindChild("dialog_first/icon_head").GetComponent<UISprite>();
		sprtHead.spriteName=string.Empty+strSpriteNameWuKong;
		UISprite sprtHead2= gobjDialog.transform.FindChild("dialog_second/icon_head").GetComponent<UISprite>();
		sprtHead2.spriteName=string.Empty+strSpriteNameHouZi;
		//设置显示的文字
		UILabel ulabel=gobjDialog.transform.FindChild("dialog_first/txt_dialog").GetComponent<UILabel>();
		// Reads curDialogIndex as earlier calls left it; only Awake sets it back to 0.
		ulabel.text=string.Empty+strDialog[curDialogIndex];
		
		curDialogIndex++;
		
		//激活并且显示为第一个对话框
		gobjDialog.transform.FindChild("dialog_first").gameObject.SetActive (true);
		
	}
	
	
	/// <summary>
    /// 根据纹理名称及父物体创建游戏物体
    /// </summary>
	public static GameObject LoadResourcesGameObject(string path, Transform gobjParent, float x = 0, float y = 0, float z = 0)
	{
		GameObject gobjItem = null;
		if (gobjParent != null && path != null)
		{
			gobjItem = LoadResourcesGameObject(path);
			if (gobjItem!=null)
			{
				// Setting parent keeps the world position, so local position, rotation and scale
				// are reset afterwards to place it at (x, y, z) under the parent.
				gobjItem.transform.parent = gobjParent;
				gobjItem.transform.localPosition = new Vector3(x, y, z);
				gobjItem.transform.localRotation = Quaternion.Euler(Vector3.zero);
				gobjItem.transform.localScale = Vector3.one;
			}
		}
		return gobjItem;
	}
	
	public static GameObject LoadResourcesGameObject(string path)
	{
		// Logs an error and returns null when nothing exists at the path.
		Object objectSource = Resources.Load(path);
		if (objectSource == null)
		{
			Debug.LogError("LoadResourcesGameObject Error:" + path);
			return null;
		}
		return path != null ? (Instantiate(objectSource)) as GameObject : null;
	}
	
	public static void MonitorStatus()
	{		Debug.LogError("对白结束");
	}
	
	public static string DIALOG_HUAGUOSHAN="Dialog_HuaGuoShan";
	public static string DIALOG_LONGGONG="Dialog_LongGong";
	public static string DIALOG_LONGWANG="Dialog_LongWang";
	public static string DIALOG_SUCC="Dialog_Succ";
	public static GameObject gobjDialog;
	public static int curDialogIndex;
}
