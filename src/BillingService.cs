using UnityEngine;
using System;

/// <summary>
/// Creates an order id and starts the charge only for items that are not yet activated.
/// </summary>
public class BillingService{
	/**
	 * 计费
	 */ 
	public static string Billing(String index, String gameObjName, String callbackMethod)
	{
		DateTime timestamp=DateTime.Now;
		// The id is a timestamp down to milliseconds plus the last character of the device id.
		string order = timestamp.ToString("yyMMddHHmmssfff") + SystemInfo.deviceUniqueIdentifier.Substring(SystemInfo.deviceUniqueIdentifier.Length - 1);
		Debug.Log ("xiyou billing:" + order);
		if(!CmBillingAndroid.Instance.GetActivateFlag(index)){
			CmBillingAndroid.Instance.DoBilling(true, true, index, order, gameObjName, callbackMethod);
		}
		// The order id is returned even when no charge was started.
		return order;
	}
}
