/*
 * Links the store and game services at start-up. When the plugin reports game services, it listens
 * for the player connecting and disconnecting. When it reports in-app purchases, it connects the
 * billing client. Game-service sign-in starts only after billing reports its connection. Each
 * handler removes itself after its first call.
 */
using UnityEngine;

public class InitializerScript: MonoBehaviour {

	// Use this for initialization
	void Start () {

		if (AdsPlugin.Instance.GetCanvas() == null) {
		}
		LinkServices ();
	}
	
	void LinkServices(){
		if (AdsPlugin.Instance.hasServices) {
			// These subscriptions exist only when the plugin has services, so both handlers stay
			// silent otherwise.
			UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;
			UM_GameServiceManager.OnPlayerDisconnected += OnPlayerDisconnected;
		}

		if (AdsPlugin.Instance.hasInappPurchases) {
			UM_InAppPurchaseManager.Client.OnServiceConnected += OnConnectFinished;
			// The callback is attached before Connect so the connection result reaches
			// OnConnectFinished.
			UM_InAppPurchaseManager.Client.Connect();
		}
	}
	
	void HidePreloader() {
		AndroidNativeUtility.HidePreloader();
	}
	
	void OnPlayerConnected() {
		AndroidNativeUtility.ShowPreloader("Loading", "Please wait...");
		
		HidePreloader();
		
		// After this, later reconnects are not handled by this object.
		UM_GameServiceManager.OnPlayerConnected -= OnPlayerConnected;
	}
	
	void OnPlayerDisconnected() {
		AndroidNativeUtility.ShowPreloader("Loading", "Please wait...");
		
		HidePreloader();
		// This event is fired once a player disconnects from the Game Center.		
		UM_GameServiceManager.OnPlayerDisconnected -= OnPlayerDisconnected;
	}
	
	//General
	void OnConnectFinished(UM_BillingConnectionResult result) {
		//Signing to Game Service

		   if(AdsPlugin.Instance.hasServices && UM_GameServiceManager.Instance.ConnectionSate != UM_ConnectionState.CONNECTED) {
		      // The state check prevents a second Connect when the player is already signed in.
		      UM_GameServiceManager.Instance.Connect();
		}
		
		UM_InAppPurchaseManager.Client.OnServiceConnected -= OnConnectFinished;

	}
}
