// Stand-in for Unity IAP's UnityPurchasing: no store is available, so initialization fails and nothing is paid.
namespace UnityEngine.Purchasing
{
	public static class UnityPurchasing
	{
		/// <summary>
		/// Null: no store. Only a test sets it; the store then initializes and pays each purchase with this receipt.
		/// </summary>
		public static string TestReceipt;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			if (TestReceipt == null)
			{
				listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable);
				return;
			}
			var store = new TestStore(listener, builder);
			listener.OnInitialized(store, store);
		}

		private class TestStore : IStoreController, IExtensionProvider
		{
			private readonly IStoreListener _listener;

			public ProductCollection products { get; private set; }

			public TestStore(IStoreListener listener, ConfigurationBuilder builder)
			{
				_listener = listener;
				var all = new Product[builder.Products.Count];
				for (int i = 0; i < all.Length; i++)
				{
					all[i] = new Product(builder.Products[i]) { availableToPurchase = true };
				}
				products = new ProductCollection(all);
			}

			public void InitiatePurchase(Product product)
			{
				product.receipt = TestReceipt;
				_listener.ProcessPurchase(new PurchaseEventArgs(product));
			}

			public void ConfirmPendingPurchase(Product product)
			{
			}
		}
	}
}
