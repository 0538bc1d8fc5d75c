// STAND-INS OF THE IN-APP BILLING PLUG-INS: Google Play (IABAndroid, IABAndroidManager) and Amazon (AmazonIAP, AmazonIAPManager).
// Nothing is bought: each request is printed and answered NOT PAID on the next frame, as the store's message would arrive.
// Only a test sets answerPaid; Host.reset clears it.
using System;
using UnityEngine;

public static class IABAndroidManager
{
	public static Action<string> purchaseSucceededEvent, purchaseFailedEvent;
}

public static class IABAndroid
{
	public static bool answerPaid = false;

	public static void purchaseProduct(string productId)
	{
		Debug.Log("Google Play: purchase " + productId);
		bool paid = answerPaid;
		Host.later(() =>
		{
			Debug.Log("Google Play: " + productId + (paid ? " paid" : " not paid"));
			if (paid) IABAndroidManager.purchaseSucceededEvent?.Invoke(productId);
			else IABAndroidManager.purchaseFailedEvent?.Invoke("not paid");
		});
	}
}

public static class AmazonIAPManager
{
	public static Action<string> purchaseSucceededEvent, purchaseFailedEvent;
}

public static class AmazonIAP
{
	public static bool answerPaid = false;

	public static void initiatePurchaseRequest(string sku)
	{
		Debug.Log("Amazon: purchase " + sku);
		bool paid = answerPaid;
		Host.later(() =>
		{
			Debug.Log("Amazon: " + sku + (paid ? " paid" : " not paid"));
			if (paid) AmazonIAPManager.purchaseSucceededEvent?.Invoke(sku);
			else AmazonIAPManager.purchaseFailedEvent?.Invoke("not paid");
		});
	}
}
