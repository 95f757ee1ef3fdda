// Stand-in for OpenIAB's Inventory and SkuDetails (OnePF): what a store query returns.
using System.Collections.Generic;

namespace OnePF
{
	public class SkuDetails
	{
		public string Sku { get; private set; }
		public string PriceValue { get; private set; }
		public string CurrencyCode { get; private set; }
	}

	public class Inventory
	{
		/// <summary>
		/// Never filled in this stub, unlike OpenIAB, which fills them from the store's JSON.
		/// </summary>
		private readonly Dictionary<string, SkuDetails> _skus = new Dictionary<string, SkuDetails>();
		private readonly Dictionary<string, Purchase> _purchases = new Dictionary<string, Purchase>();

		public List<SkuDetails> GetAllAvailableSkus()
		{
			return new List<SkuDetails>(_skus.Values);
		}

		public List<Purchase> GetAllPurchases()
		{
			return new List<Purchase>(_purchases.Values);
		}

		public Purchase GetPurchase(string sku)
		{
			Purchase purchase;
			return _purchases.TryGetValue(sku, out purchase) ? purchase : null;
		}
	}
}
