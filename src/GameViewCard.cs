/*
 * Holds the card scene's static state and dispatches a used card by type, logging for three card
 * types. It also carries the prefab loader that parents a Resources clone at half scale.
 */
using UnityEngine;
using Com.MelteZa.XiYou.Common;
using Common;

public class GameViewCard : MonoBehaviour {

	public static Transform traParent;
	public static GameViewCard gameViewCard;
	
	public static GameObject gobjCard;
	public static string curCardType;
	private bool isClick;

	/// <summary>
	/// Static fields survive scene reloads, so Awake clears them and registers this instance as
	/// gameViewCard.
	/// </summary>
	void Awake(){
		gobjCard = null;
		traParent = null;

		curCardType = null;

		gameViewCard = this;
	}
	
	void Start () {
	
	}

	void Update () {
	
	}

	//卡牌处理
	public void ProcessUseCard(CARD_TYPE cardType){
		switch (cardType) {
		case CARD_TYPE.bijianka:
			Debug.Log ("避剑卡");
			break;
		case CARD_TYPE.bihuoka:
			Debug.Log ("避火卡");
			break;
		case CARD_TYPE.bileika:
			Debug.Log ("避雷卡");
			break;
		// Any other card type is ignored.
		default:
		
			break;
		}
	}
	
	/// <summary>
	/// Returns null on a null parent, a null path or a missing resource; otherwise the clone gets
	/// local position (x, y, z), zero rotation and scale 0.5.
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
