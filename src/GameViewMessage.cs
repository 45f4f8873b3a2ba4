/*
 * Keeps static message-UI state: gameViewMessage, set in Start, and an isAgain flag that
 * TimeForAgain clears after a delay. It also carries the Resources prefab loader.
 */
using UnityEngine;
using System.Collections;

public class GameViewMessage : MonoBehaviour {

	public static GameViewMessage gameViewMessage;
	public static Transform traParent = null;

	public static GameObject gobjMessage;
	public static bool isAgain;

	/// <summary>
	/// Clearing in Awake drops state left in the statics by a previous scene and leaves
	/// gameViewMessage null until Start.
	/// </summary>
	void Awake(){
		gobjMessage = null;
		traParent = null;

		gameViewMessage = null;
		isAgain = false;
	}

	void Start () {
		gameViewMessage = this;
	}
	
	void Update () {
	
	}

	/// <summary>
	/// Clears isAgain after time seconds, 0.5 by default.
	/// </summary>
	IEnumerator TimeForAgain(float time = 0.5f){
		yield return new WaitForSeconds (time);
		isAgain = false;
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
