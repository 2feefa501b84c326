using UnityEngine;

/// <summary>
/// Receives every Smart IAP event for the game; a purchase unlocks a plane through PlayerPrefs and
/// Manager1.
/// </summary>
public class SmartIAPListener : MonoBehaviour {
	// Control whether or not to display logging messages in the Logcat.
	private bool _debug = true;

	// Ensure only one Manager is ever in existence
	private static bool _instanceFound = false;

	/// <summary>
	/// Called when this GameObject is initialized and loaded.
	/// </summary>
	void Awake() {
		// This just ensures that if a Singleton is causing duplication, it will destroy the new version. (Uses a field for performance)
		if (_instanceFound) {
			// Destroy only takes effect at the end of the frame, so the return keeps this
			// duplicate from initializing IAP a second time.
			Destroy(gameObject);
			return;
		}
		// The flag is static and never cleared here, so it stays set across scene loads and every
		// later copy is destroyed.
		_instanceFound = true;
		
		// Don't destroy this across scenes.
		DontDestroyOnLoad(this);
		
		// Init IAP system prefab.
		SmartIAP.Instance();
	}

	/// <summary>
	/// Called when this object is initialized, but after Awake().
	/// Bind all the callbacks that Smart IAP provides.
	/// </summary>
	void OnEnable() {
		// These are static events; every handler added here must be removed in OnDisable, or the
		// agent keeps a reference and calls into a disabled or destroyed listener.
		SmartIAPAgent.OnBillingSupported += OnBillingSupported;
		SmartIAPAgent.OnSubscriptionSupported += OnSubscriptionSupported;
		SmartIAPAgent.OnItemDataReady += OnItemDataReady;
		SmartIAPAgent.OnItemDataFailed += OnItemDataFailed;
		SmartIAPAgent.OnOwnedItemReported += OnOwnedItemReported;
		SmartIAPAgent.OnPurchaseCompleted += OnPurchaseCompleted;
		SmartIAPAgent.OnPurchaseFailed += OnPurchaseFailed;
		SmartIAPAgent.OnPurchaseCancelled += OnPurchaseCancelled;
		SmartIAPAgent.OnItemAlreadyOwned += OnItemAlreadyOwned;
		SmartIAPAgent.OnPurchaseCancelledByStore += OnPurchaseCancelledByStore;
		SmartIAPAgent.OnReceiptPosted += OnReceiptPosted;
		SmartIAPAgent.OnFailedToPostReceipt += OnFailedToPostReceipt;
		SmartIAPAgent.OnStoreDetected += OnStoreDetected;
		SmartIAPAgent.OnCompletedTransactionsRestored += OnCompletedTransactionsRestored;
		SmartIAPAgent.OnCompletedTransactionsFailedToRestore += OnCompletedTransactionsFailedToRestore;
	}
	
	/// <summary>
	/// Called when this GameObject is disabled. Unbind all the Smart IAP callbacks.
	/// </summary>
	void OnDisable() {
		// Removal must mirror OnEnable one for one; a missing line leaves that handler attached
		// after the object goes away.
		SmartIAPAgent.OnBillingSupported -= OnBillingSupported;
		SmartIAPAgent.OnSubscriptionSupported -= OnSubscriptionSupported;
		SmartIAPAgent.OnItemDataReady -= OnItemDataReady;
		SmartIAPAgent.OnItemDataFailed -= OnItemDataFailed;
		SmartIAPAgent.OnOwnedItemReported -= OnOwnedItemReported;
		SmartIAPAgent.OnPurchaseCompleted -= OnPurchaseCompleted;
		SmartIAPAgent.OnPurchaseFailed -= OnPurchaseFailed;
		SmartIAPAgent.OnPurchaseCancelled -= OnPurchaseCancelled;
		SmartIAPAgent.OnItemAlreadyOwned -= OnItemAlreadyOwned;
		SmartIAPAgent.OnPurchaseCancelledByStore -= OnPurchaseCancelledByStore;
		SmartIAPAgent.OnReceiptPosted -= OnReceiptPosted;
		SmartIAPAgent.OnFailedToPostReceipt -= OnFailedToPostReceipt;
		SmartIAPAgent.OnStoreDetected -= OnStoreDetected;
		SmartIAPAgent.OnCompletedTransactionsRestored -= OnCompletedTransactionsRestored;
		SmartIAPAgent.OnCompletedTransactionsFailedToRestore -= OnCompletedTransactionsFailedToRestore;
	}

	// This event is fired when the store in use has been detected.
	private void OnStoreDetected(SmartIAPStoreType store) {
		// Nothing here sets _debug to false, so every handler logs, including the purchase details
		// below.
		if(_debug) {
			Debug.Log(GetType() + " - OnStoreDetected Fired. Detected Store -> " + store.ToString());
		}
	}
	
	// This event is fired in response to IsBillingSupported().
	private void OnBillingSupported(bool supported, string response) {
		if(_debug) {
			Debug.Log(GetType() + " - OnBillingSupported: supported -> " + supported + ", response -> " + response);
		}
	}
	
	// This event is fired in response to IsSubscriptionSupported().
	private void OnSubscriptionSupported(bool supported, string response) {
		if(_debug) {
			Debug.Log(GetType() + " - OnSubscriptionSupported: supported -> " + supported + ", response -> " + response);
		}
	}
	
	// This event is fired when a response for Smart IAP (ApplyItemData) call has been successfully finished.
	private void OnItemDataReady() {
		if(_debug) {
			Debug.Log(GetType() + " - OnItemDataReady() Fired.");
		}
	}
	
	// When a call to Smart IAP (ApplyItemData()) fails, this event is fired 
	private void OnItemDataFailed(string err) {
		if(_debug) {
			Debug.Log(GetType() + " - OnItemDataFailed Fired. Err -> " + err);
		}
	}
	
	// This event is fired in response to Smart IAP (RestoreTransactions()) call. 
	// Only the items purchased with the account login will be restored to verify if the item has been purchased to use in the game.
	private void OnOwnedItemReported(string sku) {
		if(_debug) {
			Debug.Log(GetType() + " - OnOwnedItemReported(" + sku + ") Fired.");
		}
	}
	
	// Herein lies the bit most games want.
	// When you request some IAP, this event will be fired after parsing out the receipt data
	private void OnPurchaseCompleted(SmartIAPReceipt receipt) {
		if(_debug) {
			Debug.Log(GetType() + " - OnPurchaseCompleted Fired.\n" +
						"{\n" +
						"  sku -> " + receipt.sku + ", \n" +
				"  purchaseTime -> " + receipt.purchaseTime + ", \n" +
						"  orderId -> " + receipt.orderId + ", \n" +
						"  purchaseToken -> " + receipt.purchaseToken + ", \n" +
						"  purchaseState -> " + receipt.purchaseState + ", \n" +
						"  packageName -> " + receipt.packageName + ", \n" +
						"  originalJson -> " + receipt.originalJson + ", \n" +
						"  developerPayload -> " + receipt.developerPayload + ", \n" +
						"  data -> " + receipt.data + "\n" +
						"}\n");
		}
		
		// The plane comes from PlaneNumberDup, not from the receipt; only 2 and 3 are handled, and
		// any other value, including 0 for a missing key, changes nothing.
		if (PlayerPrefs.GetInt("PlaneNumberDup") == 2) 
		{
			// The selection is saved before Manager1 reads it back, so both hold 2; Plane2 is then
			// set to 1.
			PlayerPrefs.SetInt("PlaneNumber", 2);
			print ("Impinge" + PlayerPrefs.GetInt("PlaneNumber"));
			Manager1.PlaneNumber = PlayerPrefs.GetInt ("PlaneNumber");
			PlayerPrefs.SetInt("Plane2",1);
		}
		else if (PlayerPrefs.GetInt("PlaneNumberDup") == 3) 
		{
			// Same steps for plane 3, setting Plane3 to 1.
			PlayerPrefs.SetInt("PlaneNumber", 3);
			print ("Impinge" + PlayerPrefs.GetInt("PlaneNumber"));
			Manager1.PlaneNumber = PlayerPrefs.GetInt ("PlaneNumber");
			PlayerPrefs.SetInt("Plane3",1);
		}
	}
	
	// Indicates some event that caused the IAP failure (removed from stock, couldn't connect to Play, etc...).
	private void OnPurchaseFailed(string sku, string err) {
		if(_debug) {
			Debug.Log(GetType() + " - OnPurchaseFailed Fired. sku -> " + sku + ", err -> " + err);
		}
	}
	
	// This event is fired when the user has cancelled IAP.
	private void OnPurchaseCancelled(string sku) {
		if(_debug) {
			Debug.Log(GetType() + " - OnPurchaseCancelled Fired. sku -> " + sku);
		}

		// This print runs even when _debug is false.
		print ("purchase cancelled" );
	}
	
	// This event is fired when the user has already owned the specified item.
	private void OnItemAlreadyOwned(string sku) {
		if(_debug) {
			Debug.Log(GetType() + " - OnItemAlreadyOwned(" + sku + ") Fired.");
		}
	}
	
	// This event is fired when the purchase cancelled by the store. (The user shows an intention to buy an item, but the purchase will not be executed)
	private void OnPurchaseCancelledByStore(string sku) {
		if(_debug) {
			Debug.Log(GetType() + " - OnPurchaseCancelledByStore: sku -> " + sku);
		}
		
		// Also printed regardless of _debug.
		print ("PurchaseCancelledByStore");
	}
	
	// onReceiptPosted: Callback after sucessful, backend validation result (Deprecated).
	private void OnReceiptPosted(string response) {
		if(_debug) {
			Debug.Log(GetType() + " - OnReceiptPosted Fired. Server Response: " + response);
		}
	}
	
	// This event is fired when the receipt could not be posted to the backend server.
	private void OnFailedToPostReceipt(string err) {
		if(_debug) {
			Debug.Log(GetType() + " - OnFailedToPostReceipt Fired. Err: " + err);
		}
	}
	
	// When a call to Smart IAP (RestoreCompletedTransactions()) is successful, it comes back with this event.
	// This event is fired in response to Smart IAP (RestoreCompletedTransactions()) call. 
	// All completed transactions for this user on the device will be returned. 
	// Applications should ignore restored transactions for items that they have already processed.
	private void OnCompletedTransactionsRestored() {
		if(_debug) {
			Debug.Log(GetType() + " - OnCompletedTransactionsRestored() Fired.");
		}
	}
	
	// When a call to Smart IAP (RestoreCompletedTransactions()) fails, it comes back with this event.
	private void OnCompletedTransactionsFailedToRestore(string err) {
		if(_debug) {
			Debug.Log(GetType() + " - OnCompletedTransactionsFailedToRestore Fired. err -> " + err);
		}
	}
}
