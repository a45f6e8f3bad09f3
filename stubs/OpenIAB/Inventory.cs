// Stands in for OpenIAB's Inventory (namespace OnePF): the store's answer to a query, always empty.
using System.Collections.Generic;

namespace OnePF
{
	public class Inventory
	{
		public List<SkuDetails> GetAllAvailableSkus()
		{
			return new List<SkuDetails>();
		}

		public List<Purchase> GetAllPurchases()
		{
			return new List<Purchase>();
		}
	}
}
