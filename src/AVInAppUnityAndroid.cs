using UnityEngine;

/// <summary>
/// The Android receiver: it answers to the same callback names as the iOS one.
/// </summary>
public class AVInAppUnityAndroid : AVInAppUnity
{
	public override void RequestPurchase(AVInAppID id) {
		AVAndroidInterface.Billing.RequestPurchase(id.AndroidID);
	}
	
	public override void RestorePurchases() {
		AVAndroidInterface.Billing.RestorePurchases();
	}
	
	public void PurchaseRestoreNotification( string message ) {
		PurchaseNotification( message );
	}

	/// <summary>
	/// message is the sku paid for.
	/// </summary>
	public void PurchaseNotification( string message ) {
		foreach (AVInAppID id in PluginInterface.products) {
			if (id.AndroidID == message) {
				OnPurchased( id );
				return;
			}
		}
	}

	public override void PurchaseFailed( string message ) {
		OnPurchaseFailed( message );
	}
	
	/// <summary>
	/// The store sends no prices, so the prices of AVAppConstants stay.
	/// </summary>
	public override void OnPurchaseDataReceived( string data ) {
	}
	
	public override void RequestPurchasePrices() {
		string[] skus = new string[PluginInterface.products.Count];
		for (int i = 0; i < skus.Length; i++) {
			skus[i] = PluginInterface.products[i].AndroidID;
		}
		AVAndroidInterface.Billing.RequestPrices( skus );
	}
	
	public void PurchaseDismissed( string ident ) {
		OnPurchaseFailed( null );
	}
}
