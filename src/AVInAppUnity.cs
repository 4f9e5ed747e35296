using UnityEngine;

/// <summary>
/// The receiver of the store's answers: the device finds it by the name "AVInAppUnity". A paid or
/// restored product adds one to its AmountBought and runs its OnBought.
/// </summary>
public abstract class AVInAppUnity : MonoBehaviour
{
	public static AVInAppUnity m_Instance;
	public static AVInAppUnity Instance
	{
		get
		{
			if (m_Instance == null)
			{
#if ((UNITY_IPHONE||UNITY_IOS) && !UNITY_EDITOR)
				m_Instance = new GameObject().AddComponent<AVInAppUnityIOS>();
#else
				m_Instance = new GameObject().AddComponent<AVInAppUnityAndroid>();
#endif
				m_Instance.gameObject.name = "AVInAppUnity";
				DontDestroyOnLoad(m_Instance.gameObject);
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// Matches the product's Name, which is the characters' purchaseReferenceName. Null when none.
	/// </summary>
	public AVInAppID GetInAppWithReferenceName(string name)
	{
		foreach (AVInAppID id in PluginInterface.products)
		{
			if (id.Name == name)
			{
				return id;
			}
		}
		return null;
	}

	public void Create()
	{
		RequestPurchasePrices();
	}

	public abstract void RequestPurchase(AVInAppID id);

	public abstract void RestorePurchases();

	public abstract void PurchaseFailed(string message);

	public abstract void OnPurchaseDataReceived(string data);

	public abstract void RequestPurchasePrices();

	/// <summary>
	/// message is null when the player dismissed the store.
	/// </summary>
	protected void OnPurchaseFailed(string message)
	{
		Debug.Log("Purchase failed: " + (message == null ? "dismissed" : message));
	}

	protected void OnPurchased(AVInAppID id)
	{
		id.AmountBought++;
		if (id.OnBought != null)
		{
			id.OnBought();
		}
	}
}
