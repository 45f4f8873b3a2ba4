// Stand-in for the China Mobile MM billing SDK's Unity wrapper (CmBillingAndroid): never charges, answers by named message one frame later.
using System.Collections;
using UnityEngine;

public class CmBillingAndroid
{
	private static CmBillingAndroid instance;

	/// <summary>
	/// For tests only: when true, DoBilling answers "paid" ("&lt;index&gt;|1|&lt;cpParam&gt;"). No game code and
	/// no player command sets it; it starts false, so every purchase is answered unpaid.
	/// </summary>
	public static bool TestAnswersPaid;

	public static CmBillingAndroid Instance
	{
		get
		{
			if (instance == null) instance = new CmBillingAndroid();
			return instance;
		}
	}

	/// <summary>Whether the item was already bought: never, here.</summary>
	public bool GetActivateFlag(string billingIndex)
	{
		return false;
	}

	/// <summary>
	/// Starts a purchase. Nothing is charged: on the next frame the SDK's answer is sent, like
	/// UnitySendMessage, as callbackMethod(result) to the active GameObject named gameObjectName.
	/// result is "&lt;billingIndex&gt;|0|&lt;cpParam&gt;" (unpaid), or "&lt;billingIndex&gt;|1|&lt;cpParam&gt;" when a
	/// test set TestAnswersPaid.
	/// </summary>
	public void DoBilling(bool useSms, bool isRepeated, string billingIndex, string cpParam, string gameObjectName, string callbackMethod)
	{
		string result = billingIndex + "|" + (TestAnswersPaid ? "1" : "0") + "|" + cpParam;
		Debug.Log("CmBillingAndroid (stand-in): billing " + billingIndex + " order " + cpParam
			+ (TestAnswersPaid ? " answered paid (test)" : " not charged") + "; answer to " + gameObjectName + "." + callbackMethod);
		CmBillingAndroidAnswerer.Get().StartCoroutine(CmBillingAndroidAnswerer.Answer(gameObjectName, callbackMethod, result));
	}
}

/// <summary>
/// Runs the billing answers: a hidden object kept across scene loads, so that no game script's
/// StopAllCoroutines (e.g. GameView's right after DoBilling) cancels a pending answer.
/// </summary>
internal sealed class CmBillingAndroidAnswerer : MonoBehaviour
{
	private static CmBillingAndroidAnswerer host;

	internal static CmBillingAndroidAnswerer Get()
	{
		if (host == null)
		{
			GameObject go = new GameObject("CmBillingAndroid");
			Object.DontDestroyOnLoad(go);
			host = go.AddComponent<CmBillingAndroidAnswerer>();
		}
		return host;
	}

	internal static IEnumerator Answer(string gameObjectName, string callbackMethod, string result)
	{
		// Frames go on while Time.timeScale is 0 (the game freezes time during some purchases).
		yield return null;
		GameObject target = GameObject.Find(gameObjectName);
		if (target != null)
			target.SendMessage(callbackMethod, result);
		else
			Debug.Log("CmBillingAndroid (stand-in): no object named " + gameObjectName + " for " + callbackMethod);
	}
}
