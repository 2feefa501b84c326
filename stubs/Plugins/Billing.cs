// Stand-in for the in-app billing plugin (SmartIAP): there is no store here, so every purchase
// answers unpaid through OnPurchaseFailed. Nothing here makes a purchase succeed.
using UnityEngine;

public enum SmartIAPStoreType { Unknown, GooglePlay, Amazon }

public class SmartIAPReceipt
{
	public string sku, purchaseTime, orderId, purchaseToken, purchaseState, packageName, originalJson, developerPayload, data;
}

public static class SmartIAPAgent
{
	public static Action<bool, string> OnBillingSupported, OnSubscriptionSupported;
	public static Action OnItemDataReady, OnCompletedTransactionsRestored;
	public static Action<string> OnItemDataFailed, OnOwnedItemReported, OnPurchaseCancelled, OnItemAlreadyOwned, OnPurchaseCancelledByStore;
	public static Action<string> OnReceiptPosted, OnFailedToPostReceipt, OnCompletedTransactionsFailedToRestore;
	public static Action<string, string> OnPurchaseFailed;
	public static Action<SmartIAPReceipt> OnPurchaseCompleted;
	public static Action<SmartIAPStoreType> OnStoreDetected;
}

public class SmartIAP
{
	static SmartIAP instance;
	public static SmartIAP Instance() => instance ??= new SmartIAP();

	public void Purchase(string sku)
	{
		Debug.Log("SmartIAP: purchase of " + sku + " asked");
		SmartIAPAgent.OnPurchaseFailed?.Invoke(sku, "billing unavailable: no store");
	}
}
