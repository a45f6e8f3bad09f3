// Stands in for OpenIAB's OpenIABEventManager (global namespace): the store's answers, given to the
// game through static events.
using System;
using OnePF;
using UnityEngine;

public class OpenIABEventManager : MonoBehaviour
{
	/// <summary>
	/// Only five of these events can fire in this stub, through the Raise methods below. The
	/// billingNotSupported, queryInventoryFailed, consumePurchaseFailed and restore events are
	/// never raised.
	/// </summary>
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<Inventory> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<Purchase> purchaseSucceededEvent;
	public static event Action<int, string> purchaseFailedEvent;
	public static event Action<Purchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;
	public static event Action<string> transactionRestoredEvent;
	public static event Action restoreSucceededEvent;
	public static event Action<string> restoreFailedEvent;

	internal static void RaiseBillingSupported()
	{
		if (billingSupportedEvent != null)
		{
			billingSupportedEvent();
		}
	}

	internal static void RaiseQueryInventorySucceeded(Inventory inventory)
	{
		if (queryInventorySucceededEvent != null)
		{
			queryInventorySucceededEvent(inventory);
		}
	}

	internal static void RaisePurchaseSucceeded(Purchase purchase)
	{
		if (purchaseSucceededEvent != null)
		{
			purchaseSucceededEvent(purchase);
		}
	}

	internal static void RaisePurchaseFailed(int errorCode, string error)
	{
		if (purchaseFailedEvent != null)
		{
			purchaseFailedEvent(errorCode, error);
		}
	}

	internal static void RaiseConsumePurchaseSucceeded(Purchase purchase)
	{
		if (consumePurchaseSucceededEvent != null)
		{
			consumePurchaseSucceededEvent(purchase);
		}
	}
}
