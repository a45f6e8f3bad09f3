// Stands in for OpenIAB's OpenIAB class (namespace OnePF), the store front. Billing answers
// unpaid: the store reports itself supported, the inventory is empty and every purchase fails.
// Only a test's own call of TestCompletePurchase makes a purchase succeed.
using UnityEngine;

namespace OnePF
{
	public class OpenIAB
	{
		public static void mapSku(string sku, string storeName, string storeSku)
		{
		}

		public static void init(Options options)
		{
			OpenIABEventManager.RaiseBillingSupported();
		}

		public static void queryInventory(string[] inAppSkus)
		{
			OpenIABEventManager.RaiseQueryInventorySucceeded(new Inventory());
		}

		public static void purchaseProduct(string sku, string developerPayload = "")
		{
			Debug.Log("OpenIAB: purchase of " + sku + " failed, billing is not available");
			OpenIABEventManager.RaisePurchaseFailed(3, "Billing is not available");
		}

		public static void consumeProduct(Purchase purchase)
		{
			OpenIABEventManager.RaiseConsumePurchaseSucceeded(purchase);
		}

		public static void TestCompletePurchase(string sku)
		{
			string orderId = "TEST." + sku;
			OpenIABEventManager.RaisePurchaseSucceeded(new Purchase
			{
				Sku = sku,
				OrderId = orderId,
				OriginalJson = "{\"productId\":\"" + sku + "\",\"orderId\":\"" + orderId + "\"}",
				Signature = string.Empty,
				AppstoreName = OpenIAB_Android.STORE_GOOGLE
			});
		}
	}
}
