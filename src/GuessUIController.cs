/*
 * Drives two mini-games from button clicks. Each button carries this component, and OnClick
 * dispatches on the GameObject's name either to a quiz answer (0, 1, 2) or to a hand choice (1, 2,
 * 3). Results appear in a short-lived "Ui_Guess_Result" popup and are reported as 1, 0 or -1
 * through delegateGuessResult, which GameViewGuess subscribes to. The static isClick flag is
 * shared by every button, so one click locks them all.
 */
using UnityEngine;
using System.Collections;

public class GuessUIController : MonoBehaviour {
	
	public delegate void DelegateShowFingerGuess(int index);
	public static DelegateShowFingerGuess delegateShowFingerGuess = null;

	public delegate void DelegateGuessResult(int index);
	public static DelegateGuessResult delegateGuessResult;

	/// <summary>
	/// Static, so one lock covers every button; only a draw in the hand game sets it back to true.
	/// </summary>
	static bool isClick;
	static int playerChoose;

	/// <summary>
	/// Each instance's Awake resets the shared statics and delegates, so subscribers must attach
	/// after these Awakes.
	/// </summary>
	void Awake(){
		isClick = true;
		playerChoose = 0;
		delegateShowFingerGuess = null;
		delegateGuessResult = null;
	}

	void OnClick(){
		if (!isClick) {
			return;
		}
		isClick = false;
		
		switch (gameObject.name) {
		case "btn_A":
			ProcessGuessResult(0);
			break;
		case "btn_B":
			ProcessGuessResult(1);
			break;
		case "btn_C":
			ProcessGuessResult(2);
			break;
		case "btn_JianDao":
			StartCoroutine(ProcessFingerGuessResult(1));
			break;
		case "btn_ShiTou":
			StartCoroutine(ProcessFingerGuessResult(2));
			break;
		case "btn_Bu":
			StartCoroutine(ProcessFingerGuessResult(3));
			break;
		default:
			break;
		}
	}

	#region 土地公公手势猜拳

	public int TuDiGongGongFingerGuess(){
		System.Random rann = new System.Random ();
		// Next(1, 4) yields 1, 2 or 3, the same codes the hand buttons pass.
		int index = rann.Next (1, 4);
		// Throws if nothing is subscribed to delegateShowFingerGuess.
		delegateShowFingerGuess.Invoke (index);
		return index;
	}

	public IEnumerator ProcessFingerGuessResult(int index){
		// The opponent wins when its code is one above the player's or two below it. For example,
		// opponent 2 against player 1 gives 1, and opponent 1 against player 3 gives -2. Equal
		// codes are a draw, and anything else is a player win.
		int gongGongIndex = TuDiGongGongFingerGuess ();
		
		// The opponent's hand is picked and shown first; the outcome appears two seconds later.
		yield return new WaitForSeconds (2.0f);
		
		//土地爷爷赢
		if (gongGongIndex - index == 1 || gongGongIndex - index == -2) {
			
			GameObject gobjItem = GameViewGuess.LoadResourcesGameObject ("Prefab/Ui_Guess_Result", GameViewGuess.traParent, 0, 0, 0);
			
			gobjItem.transform.FindChild ("icon").GetComponent<UISprite> ().spriteName = "shu";
			
			gobjItem.transform.localScale = Vector3.one;
			
			delegateGuessResult.Invoke (-1);
			
			// The popup destroys itself after one second.
			Destroy (gobjItem, 1.0f);
			
		} else if (gongGongIndex == index) {
			
			GameObject gobjItem = GameViewGuess.LoadResourcesGameObject ("Prefab/Ui_Guess_Result", GameViewGuess.traParent, 0, 0, 0);
			
			gobjItem.transform.FindChild ("icon").GetComponent<UISprite> ().spriteName = "pingshou";
			
			gobjItem.transform.localScale = Vector3.one;
			
			delegateGuessResult.Invoke (0);
			
			// Only a draw unlocks clicks, so another hand can be played.
			isClick = true;
			
			Destroy (gobjItem, 1.0f);
		} else {
			
			GameObject gobjItem = GameViewGuess.LoadResourcesGameObject ("Prefab/Ui_Guess_Result", GameViewGuess.traParent, 0, 0, 0);
			
			gobjItem.transform.FindChild ("icon").GetComponent<UISprite> ().spriteName = "ying";
			
			gobjItem.transform.localScale = Vector3.one;
			
			delegateGuessResult.Invoke (1);
			
			Destroy (gobjItem, 1.0f);
		}
	}

	#endregion

	#region 出题答题
	public static void ShowGuessQuestion(){
		
		if (GameViewGuess.gobjGuess != null && GameViewGuess.gobjGuess.name.Contains ("Ui_Guess_Interface")) {
			
			System.Random rann = new System.Random();
			
			// Picks a question number from 1 to GUESS_ANSWER.Length; it builds the localization
			// keys and, minus one, indexes the correct answer.
			playerChoose = rann.Next(1, ArenaConstant.GUESS_ANSWER.Length+1);
			
			// Keys are built as "PUZZLE_n" for the question and "ANSWER_n_1" to "ANSWER_n_3" for
			// the choices.
			GameViewGuess.gobjGuess.transform.FindChild ("ui_main/txt").GetComponent<UILabel> ().text = string.Empty + Localization.Get ("PUZZLE_" + playerChoose);
			
			GameViewGuess.gobjGuess.transform.FindChild ("ui_main/btn_A/tip").GetComponent<UILabel> ().text = "A: "+ Localization.Get ("ANSWER_" + playerChoose + "_1");
			
			GameViewGuess.gobjGuess.transform.FindChild ("ui_main/btn_B/tip").GetComponent<UILabel> ().text = "B: "+ Localization.Get ("ANSWER_" + playerChoose + "_2");
			
			GameViewGuess.gobjGuess.transform.FindChild ("ui_main/btn_C/tip").GetComponent<UILabel> ().text = "C: "+ Localization.Get ("ANSWER_" + playerChoose + "_3");
			
		}
	}
	
	public static void ProcessGuessResult(int index){
		// Needs ShowGuessQuestion to have run first; with playerChoose still 0 the index is -1 and
		// the lookup throws.
		if (index == ArenaConstant.GUESS_ANSWER [playerChoose -1]) {
			
			GameObject gobjItem = GameViewGuess.LoadResourcesGameObject ("Prefab/Ui_Guess_Result", GameViewGuess.traParent, 0, 0, 0);
			
			gobjItem.transform.FindChild ("icon").GetComponent<UISprite> ().spriteName = "dui";
			
			// Overrides the 0.5 scale the loader applies.
			gobjItem.transform.localScale = Vector3.one;
			
			delegateGuessResult.Invoke (1);
			
			Destroy (gobjItem, 1.0f);
			
		} else {

			GameObject gobjItem = GameViewGuess.LoadResourcesGameObject ("Prefab/Ui_Guess_Result", GameViewGuess.traParent, 0, 0, 0);
			
			gobjItem.transform.FindChild ("icon").GetComponent<UISprite> ().spriteName = "cuo";
			
			gobjItem.transform.localScale = Vector3.one;
			
			delegateGuessResult.Invoke (-1);
			
			Destroy (gobjItem, 1.0f);
		}
	}

	public static void DestoryGuessUI(){
		if (GameViewGuess.gobjGuess != null) {
			// Also clears the static reference, so later null checks see the UI as gone.
			Destroy (GameViewGuess.gobjGuess);
			GameViewGuess.gobjGuess = null;
		}
	}
	#endregion
}
