/*
 * Shows short-lived UI overlays. ShowMessageTip is a coroutine, started through StartCoroutine as
 * Langren does. It waits while GameViewMessage.isAgain is set, shows the tip for deltaTime
 * seconds, then clears the flag, so tips started together show one at a time. ShowGuideTip spawns
 * an arrow, sets its rotation and tween path by direction, and removes it after 1.2 seconds.
 */
using UnityEngine;
using System.Collections;
using Common;

public class MessageUIController : MonoBehaviour
{

	public static IEnumerator ShowMessageTip(string strInfo, float deltaTime)
	{
		while (GameViewMessage.isAgain) yield return new WaitForSeconds(Time.deltaTime);
		GameObject gobjMessageItem = GameViewMessage.LoadResourcesGameObject("Prefab/Ui_Message_Interface", GameViewMessage.traParent, 0, 0, 0);
		UILabel txtInfo = gobjMessageItem.transform.FindChild("ui_bottom/txt_info").GetComponent<UILabel>();
		// Concatenating with string.Empty turns a null strInfo into an empty label.
		txtInfo.text = string.Empty + strInfo;
		GameViewMessage.isAgain = true;
		yield return new WaitForSeconds(deltaTime);
		// Skips Destroy if the item is already gone.
		if(gobjMessageItem!=null){
			Destroy(gobjMessageItem);
		}
		GameViewMessage.isAgain = false;
	}

    //引导箭头显示
    public static void ShowGuideTip(GUIDE_TYPE guideType)
    {
        GameObject gobjMessageItem = GameViewMessage.LoadResourcesGameObject("Prefab/Ui_Guide_item", GameViewMessage.traParent, 0, 0, 0);
        TweenAlpha twAlpha = gobjMessageItem.transform.FindChild("Background").GetComponent<TweenAlpha>();
		TweenPosition twPosition = gobjMessageItem.transform.FindChild("Background").GetComponent<TweenPosition>();
		// Up turns the arrow 180° and tweens y from 150 to 350. Down tweens y from 450 to 250.
		// Left and right stay at y 150 and tween x to −150 or 150. The default case keeps the
		// prefab's tween.
		switch(guideType){
			case GUIDE_TYPE.GUIDE_UP:
			  gobjMessageItem.transform.FindChild("Background").localEulerAngles=new Vector3(0,0,180);
			  twPosition.from=new Vector3(0,150,0);
			  twPosition.to=new Vector3(0,350,0);
			  break;
			case GUIDE_TYPE.GUIDE_DOWN:
			  gobjMessageItem.transform.FindChild("Background").localEulerAngles=new Vector3(0,0,0);
			  twPosition.from=new Vector3(0,450,0);
			  twPosition.to=new Vector3(0,250,0);
			  break;
			case GUIDE_TYPE.GUIDE_LEFT:
			  gobjMessageItem.transform.FindChild("Background").localEulerAngles=new Vector3(0,0,-90);
			  twPosition.from=new Vector3(0,150,0);
			  twPosition.to=new Vector3(-150f,150f,0);
			  break;
		    case GUIDE_TYPE.GUIDE_RIGHT:
			  gobjMessageItem.transform.FindChild("Background").localEulerAngles=new Vector3(0,0,90);
			  twPosition.from=new Vector3(0,150,0);
			  twPosition.to=new Vector3(150f,150f,0);
			  break;
			default:
			  break;
				
		}
		gobjMessageItem.transform.FindChild("Background").GetComponent<UISprite>().enabled = true;
		
		twPosition.enabled=true;
		twAlpha.enabled = true;
		
		Destroy(gobjMessageItem,1.2f);
    }
	

}
