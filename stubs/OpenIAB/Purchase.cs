// Stands in for OpenIAB's Purchase (namespace OnePF): one bought product.
namespace OnePF
{
	public class Purchase
	{
		public string Sku { get; internal set; }

		public string OrderId { get; internal set; }

		public string OriginalJson { get; internal set; }

		public string Signature { get; internal set; }

		public string AppstoreName { get; internal set; }

		public int PurchaseState { get; internal set; }
	}
}
