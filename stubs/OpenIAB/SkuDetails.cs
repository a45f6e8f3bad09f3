// Stands in for OpenIAB's SkuDetails (namespace OnePF): a product's store listing.
namespace OnePF
{
	public class SkuDetails
	{
		public string Sku { get; internal set; }

		public string Price { get; internal set; }

		public string CurrencyCode { get; internal set; }
	}
}
