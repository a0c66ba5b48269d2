// Stand-in for the billing plug-in's GoogleIAB (no store here). It answers unpaid: every purchase
// fails. Only a test's own call sets paid; then a purchase succeeds and consuming it reports the
// product consumed.
using System;
using System.Collections.Generic;

public class GoogleIAB
{
	public static bool paid;
	static List<string> owned = new List<string>();

	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<string> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	public static void init(string publicKey)
	{
		UnityEngine.Debug.Log("GoogleIAB init " + publicKey);
	}

	public static void purchaseProduct(string sku)
	{
		UnityEngine.Debug.Log("GoogleIAB purchaseProduct " + sku);
		if (!paid)
		{
			purchaseFailedEvent?.Invoke("unpaid: " + sku);
			return;
		}
		owned.Add(sku);
		purchaseSucceededEvent?.Invoke(sku);
	}

	public static void consumeProduct(string sku)
	{
		UnityEngine.Debug.Log("GoogleIAB consumeProduct " + sku);
		if (owned.Remove(sku))
			consumePurchaseSucceededEvent?.Invoke(sku);
		else
			consumePurchaseFailedEvent?.Invoke("not owned: " + sku);
	}

	// A new run of the player: unpaid, nothing owned, no one listening.
	public static void Reset()
	{
		paid = false;
		owned.Clear();
		purchaseSucceededEvent = purchaseFailedEvent = consumePurchaseSucceededEvent = consumePurchaseFailedEvent = null;
	}
}
