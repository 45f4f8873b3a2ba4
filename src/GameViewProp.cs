/*
 * Sets up the prop UI at start. It instantiates the prop interface prefab under "UI Root/Anchor",
 * hooks three trigger handlers onto PropUIController's static delegates and then grants a starting
 * count of each prop. The handlers only log. It also carries the half-scale Resources loader.
 */
using UnityEngine;
using Com.MelteZa.XiYou.Common;
using Common;

public class GameViewProp : MonoBehaviour {

	public static Transform traParent;
	public static GameViewProp gameViewProp;
	
	public static GameObject gobjProp;
	
	void Start () {
		traParent = GameObject.Find ("UI Root/Anchor").transform;
		gameViewProp = this;
		// Relies on traParent found just above; if "UI Root/Anchor" is absent, Find returns null
		// and reading .transform throws.
		gobjProp = LoadResourcesGameObject ("Prefab/Ui_Prop_Interface", traParent, 0, 0, 0);
		
		PropUIController.delegatePropBaoHuZhao += TriggerBaoHuZhao;
		PropUIController.delegatePropDingSHenFu += TriggerDingShenFu;
		PropUIController.delegatePropJingGangZhuo += TriggerJingGangZhuo;
		
		// Grants 10, 3 and 6 of the three prop types, after the handlers are attached.
		PropUIController.GetProp (PROP_TYPE.PROP_BAOHUZHAO, 10);
		PropUIController.GetProp (PROP_TYPE.PROP_DINGSHENFU, 3);
		PropUIController.GetProp (PROP_TYPE.PROP_JINGGANGZHUO, 6);
		
	}
	
	public void TriggerBaoHuZhao(){
		Debug.LogError ("触发保护罩，delegate");
	}
	
	public void TriggerDingShenFu(){
		Debug.LogError ("触发定身符，delegate");
	}
	
	public void TriggerJingGangZhuo(){
		Debug.LogError ("触发精钢镯，delegate");
	}
	
	/// <summary>
	/// Returns null on a null parent, a null path or a missing resource; otherwise the clone gets
	/// local (x, y, z), zero rotation and scale 0.5.
	/// </summary>
	public static GameObject LoadResourcesGameObject(string path,Transform gobjParent , float x = 0, float y = 0, float z = 0){
		GameObject gobj = null;
		
		if (gobjParent != null && path != null) {
			
			gobj = LoadResourcesGameObject(path);
			
			if (gobj != null) {
				
				gobj.transform.parent = gobjParent;
				
				gobj.transform.localPosition = new Vector3(x, y, z);
				
				gobj.transform.localScale = Vector3.one;
				
				gobj.transform.localRotation = Quaternion.Euler(Vector3.zero);
				
				gobj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				
			}
		}
		
		return gobj;
	}
	
	public static GameObject LoadResourcesGameObject(string path) {
		Object obj = Resources.Load(path);
		
		if (obj == null) {
			
			Debug.LogError("LoadResourcesGameObject Error:" + path);
			
			return null;
		}
		
		return (path != null) ? Object.Instantiate(obj) as GameObject : null;
	}

}
