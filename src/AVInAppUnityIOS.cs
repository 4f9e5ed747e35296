using UnityEngine;

public class AVInAppUnityIOS : AVInAppUnity
{
	/**
	 * Function: Awake()
	 * Description: Make sure the unity native is named the same as the ios native AVInAppPurchaseManager.m
	 */
	public void Awake()
	{
		gameObject.name = "AVInAppUnity";
	}

	public override void RequestPurchase(AVInAppID id) {
	}
	
	public override void RestorePurchases() {
	}
	
	public void PurchaseRestoreNotification( string message ) {
	}

	public void PurchaseNotification( string message ) {
	}

	public override void PurchaseFailed( string message ) {
	}
	
	public override void OnPurchaseDataReceived( string data ) {
	}
	
	public override void RequestPurchasePrices() {
	}
	
	/// <summary>
	/// A dismissal is reported as a failed purchase with a null message, so OnPurchaseFailed
	/// handlers must accept null.
	/// </summary>
	public void PurchaseDismissed( string ident ) {
		OnPurchaseFailed( null );
	}
	

}
