// Stand-in for OpenIAB (OnePF): no store is bound, so billing is not supported and every call fails through OpenIABEventManager.
namespace OnePF
{
	public static class OpenIAB
	{
		private const string NotAvailable = "billing not available";
		private const int BillingUnavailable = 3;

		public static void init(Options options)
		{
			OpenIABEventManager.BillingNotSupported(NotAvailable);
		}

		public static void purchaseProduct(string sku, string developerPayload)
		{
			OpenIABEventManager.PurchaseFailed(BillingUnavailable, NotAvailable);
		}

		public static void queryInventory(string[] skus)
		{
			OpenIABEventManager.QueryInventoryFailed(NotAvailable);
		}

		public static void consumeProduct(Purchase purchase)
		{
			OpenIABEventManager.ConsumePurchaseFailed(NotAvailable);
		}

		public static void unbindService()
		{
		}
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}
}
