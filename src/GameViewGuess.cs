/*
 * Builds the finger-guess UI. Start finds the "UI Root/Anchor" transform, instantiates the
 * finger-guess prefab under it and subscribes two handlers to GuessUIController's static
 * delegates. Those delegates call back when the opponent's hand is shown or when a round ends,
 * with result codes 1 for a win, 0 for a draw and -1 for a loss.
 */
using UnityEngine;

public class GameViewGuess : MonoBehaviour {

	public static GameViewGuess gameViewGuess;
	public static Transform traParent = null;
	public static GameObject gobjGuess;

	public static int[] answer;

	void Awake(){
		gobjGuess = null;
		traParent = null;

		// Four fixed answer values, reset each time this component awakes.
		answer = new int[ 4 ]{ 0, 1, 2, 0 };
	}

	void Start () {
		traParent = GameObject.Find ("UI Root/Anchor").transform;
		gameViewGuess = this;
		gobjGuess = LoadResourcesGameObject("Prefab/Ui_FingerGuess_Interface", traParent,0,0,0);

		// Uses += on static delegates; GuessUIController.Awake sets them to null, so any handlers
		// added before it runs are dropped.
		GuessUIController.delegateShowFingerGuess += ShowGongGongFingerGuess;
		GuessUIController.delegateGuessResult += GetPlayerGuessResult;
	}

	public void ShowGongGongFingerGuess(int index){
		if (index == 1) {
			
		} else if(index == 2){
			
		}else if(index == 3){
			
		}
	}

	public void GetPlayerGuessResult(int index){
		if (index == 1) {
			Debug.LogError("玩家赢");
		} else if (index == 0) {
			Debug.LogError("平手");
		} else if (index == -1) {
			Debug.LogError("玩家输");
		}
	}

	/// <summary>
	/// Returns null on a null parent, a null path or a missing resource; otherwise the clone gets
	/// local (x, y, z), zero rotation and scale 0.5, which GuessUIController resets to one.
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
