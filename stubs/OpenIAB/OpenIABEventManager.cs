// Stand-in for OpenIAB's event manager component: the static events through which the store answers.
using System;
using OnePF;
using UnityEngine;

public class OpenIABEventManager : MonoBehaviour
{
	/// <summary>
	/// Nothing in this stub raises this or the other success events; in OpenIAB the native plugin
	/// raises them.
	/// </summary>
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<Inventory> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<Purchase> purchaseSucceededEvent;
	public static event Action<int, string> purchaseFailedEvent;
	public static event Action<Purchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void BillingNotSupported(string error)
	{
		if (billingNotSupportedEvent != null)
		{
			billingNotSupportedEvent(error);
		}
	}

	internal static void QueryInventoryFailed(string error)
	{
		if (queryInventoryFailedEvent != null)
		{
			queryInventoryFailedEvent(error);
		}
	}

	internal static void PurchaseFailed(int errorCode, string error)
	{
		if (purchaseFailedEvent != null)
		{
			purchaseFailedEvent(errorCode, error);
		}
	}

	internal static void ConsumePurchaseFailed(string error)
	{
		if (consumePurchaseFailedEvent != null)
		{
			consumePurchaseFailedEvent(error);
		}
	}
}
