/*
 * Keeps one persistent purchase manager across scenes and handles buying "extrapics". Start
 * subscribes to the connection event and then connects. BuyExtraPics subscribes to the result
 * before purchasing. On success, the extras are marked bought, level 13 is unlocked and the data
 * is saved.
 */
using UnityEngine;

public class MyGoogleIAPManager : MonoBehaviour {

	public static MyGoogleIAPManager IAPinstance;
	
	void Awake()
	{
		// The first instance survives scene loads, and later copies destroy themselves.
		if (IAPinstance == null)
		{
			DontDestroyOnLoad(gameObject);
			IAPinstance = this;
		}
		else if (IAPinstance != this)
		{
			Destroy(gameObject);
		}
	}

	void Start() {
		UM_InAppPurchaseManager.Client.OnServiceConnected += OnBillingConnectFinishedAction;
		UM_InAppPurchaseManager.Client.Connect();
	}
				
	public void BuyExtraPics() {
		UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
		UM_InAppPurchaseManager.Client.Purchase("extrapics");
	}

	void OnPurchaseFlowFinishedAction(UM_PurchaseResult result) {
		// Unsubscribing here means one handler call per purchase request.
		UM_InAppPurchaseManager.Client.OnPurchaseFinished -= OnPurchaseFlowFinishedAction;
		if(result.isSuccess) {
			DataManager.data.levelExtrasBought = true;
			DataManager.data.levelLockedStatus[13] = false;
			DataManager.data.SaveGameData();
		}  else {
		}
	}


	void OnBillingConnectFinishedAction(UM_BillingConnectionResult result) {
		UM_InAppPurchaseManager.Client.OnServiceConnected -= OnBillingConnectFinishedAction;
		if(result.isSuccess) {
		} else {

		}
	}
}
