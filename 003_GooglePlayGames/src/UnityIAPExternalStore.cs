/*
 * Sells gold through Unity IAP. Initialize registers four consumable products and starts
 * purchasing with this object as listener; OnInitialized then stores the controller, builds a
 * price table keyed by button id and raises OnInitialize. A purchase the store reports is recorded
 * as pending, sent to the server if the user is logged in, and left Pending. A server confirmation
 * then calls ConsumeByExternalStore, which finishes the purchase with the store and drops it from
 * the pending list. HandleNonConsummatedProducts resends every pending purchase, and a new
 * purchase of a still-pending SKU is refused.
 */
using System.Collections.Generic;
using Assets.Scripts.Services.MobilePaymentService;
using UnityDI;
using UnityEngine;
using UnityEngine.Purchasing;

public class UnityIAPExternalStore : IExternalStore, IStoreListener
{
	/// <summary>
	/// The controller and extension provider are static, so once any instance is initialized every
	/// instance reports IsInitialized, and Initialize returns at once without raising OnInitialize.
	/// </summary>
	private static IStoreController _storeController;
	private static IExtensionProvider _storeExtensionProvider;
	/// <summary>
	/// Holds purchases reported by the store but not yet confirmed, keyed by product id; a repeat
	/// report for the same id replaces the entry.
	/// </summary>
	private readonly IDictionary<string, Product> _nonConsummatedProducts = new Dictionary<string, Product>();
	private readonly IDictionary<int, StorePriceInfo> _prices = new Dictionary<int, StorePriceInfo>();
	/// <summary>
	/// Set when a purchase starts and cleared by ProcessPurchase or OnPurchaseFailed, so only one
	/// InitiatePurchase is in flight at a time.
	/// </summary>
	private volatile bool _startPurchase;

	public UnityIAPExternalStore()
    {
    }

	public event System.Action<bool, string> OnInitialize;

	public void Initialize()
	{
		if (IsInitialized())
		{
			return;
		}

		// Each product id follows the sku_gold_button_N pattern that Purchase builds and
		// RefreshPrices parses. The IDs map gives the Apple store a different id and Google Play
		// the same one.
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		//Product SKU, type, platform SKUs
		builder.AddProduct("sku_gold_button_1", ProductType.Consumable,
		                   new IDs
		                   {
			                   {"sku_button_1", AppleAppStore.Name},
			                   {"sku_gold_button_1", GooglePlay.Name}
		                   });

		builder.AddProduct("sku_gold_button_2", ProductType.Consumable,
		                   new IDs
		                   {
			                   {"sku_button_2", AppleAppStore.Name},
			                   {"sku_gold_button_2", GooglePlay.Name}
		                   });

		builder.AddProduct("sku_gold_button_3", ProductType.Consumable,
		                   new IDs
		                   {
			                   {"sku_button_3", AppleAppStore.Name},
			                   {"sku_gold_button_3", GooglePlay.Name}
		                   });

		builder.AddProduct("sku_gold_button_4", ProductType.Consumable,
		                   new IDs
		                   {
			                   {"sku_button_4", AppleAppStore.Name},
			                   {"sku_gold_button_4", GooglePlay.Name}
		                   });

		// Initialization is asynchronous: the result arrives through OnInitialized or
		// OnInitializeFailed.
		UnityPurchasing.Initialize(this, builder);
	}

	public bool IsInitialized()
	{
		return _storeController != null && _storeExtensionProvider != null;
	}

	public IDictionary<int, StorePriceInfo> GetPrices()
	{
		return _prices;
	}

	public void ConsumeByExternalStore(string sku)
	{
		// Does nothing before initialization or for an unknown SKU. Otherwise it finishes the
		// transaction with the store and removes the SKU, which lets Purchase accept that SKU
		// again.
		if (IsInitialized())
		{
			Product product = _storeController.products.WithID(sku);
			if (product != null)
			{
				_storeController.ConfirmPendingPurchase(product);
				_nonConsummatedProducts.Remove(sku);
				Debug.Log(product.definition.id + " consumated");
			}
		}
	}

	public void HandleNonConsummatedProducts()
	{
		// Sends one server request per pending purchase. Entries stay until ConsumeByExternalStore
		// removes them, so a second call resends them.
		foreach (Product product in _nonConsummatedProducts.Values)
		{
			SendPurchaseRequest(product);
		}
	}

	public void Purchase(int buttonId)
	{
		// For example, button 3 becomes sku_gold_button_3, the id registered in Initialize.
		var sku = "sku_gold_button_" + buttonId;
		// A pending purchase of the same SKU blocks a new one and shows a notification instead.
		if (_nonConsummatedProducts.ContainsKey(sku))
		{
			AirMessageScript.ShowInformationNotification("messages.errors.paymentsystem.consumed_old_purchases_error");
			return;
		}
		if (IsInitialized())
		{
			Product product = _storeController.products.WithID(sku);
			// A missing or unavailable product, or a purchase already in progress, makes the call
			// do nothing, with no message.
			if (product != null && product.availableToPurchase && !_startPurchase)
			{
				_startPurchase = true;
				_storeController.InitiatePurchase(product);
			}
		}
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		// Reasons not matched below leave an empty message, but the failure is reported either
		// way.
		string message = string.Empty;
		switch (error) 
		{
		    case InitializationFailureReason.PurchasingUnavailable:
				message = "messages.errors.paymentsystem.payment_system_initialize_purchasing_unavailable";
				break;
		    case InitializationFailureReason.NoProductsAvailable:
				message = "messages.errors.paymentsystem.payment_system_initialize_no_products_available";
				break;
		    case InitializationFailureReason.AppNotKnown:
				message = "messages.errors.paymentsystem.payment_system_initialize_app_not_known";
				break;
		}
		FireOnInitialize(false, message);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		// The in-progress flag is cleared first, so a new purchase can start.
		_startPurchase = false;
		Product product = e.purchasedProduct;
		// The product is recorded before the login check, so a purchase made while logged out is
		// kept and sent later by HandleNonConsummatedProducts.
		_nonConsummatedProducts[product.definition.id] = product;
		var userData = DependencyContainer.GetContainer().Resolve<IUserData>();
		if (userData.LoggedIn)
		{
			SendPurchaseRequest(product);
		}
		// Pending keeps the transaction open in the store until ConfirmPendingPurchase is called
		// from ConsumeByExternalStore.
		return PurchaseProcessingResult.Pending;
	}

	public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
	{
		// Cancellation and an existing pending purchase show nothing; each other listed reason
		// shows a localized error box.
		_startPurchase = false;
		switch (p)
		{
			case PurchaseFailureReason.UserCancelled:
				break; // Do nothing
			case PurchaseFailureReason.ProductUnavailable:
				DialogFactory.ShowErrorMessageBox("messages.errors.paymentsystem.product_unavailable");
				break;
			case PurchaseFailureReason.ExistingPurchasePending:
				// Just wait
				break;
		    case PurchaseFailureReason.PurchasingUnavailable:
				DialogFactory.ShowErrorMessageBox("messages.errors.paymentsystem.initialize_payment_system_error");
				break;
		    case PurchaseFailureReason.SignatureInvalid:
				DialogFactory.ShowErrorMessageBox("messages.errors.paymentsystem.signature_invalid");
				break;
		    case PurchaseFailureReason.PaymentDeclined:
				DialogFactory.ShowErrorMessageBox("messages.errors.paymentsystem.payment_declined");
				break;
		    case PurchaseFailureReason.Unknown:
				DialogFactory.ShowErrorMessageBox("messages.errors.paymentsystem.payment_system_unknow_error");
				break;
		}
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		_storeController = controller;
		_storeExtensionProvider = extensions;
		// Prices are rebuilt before OnInitialize fires, so PaymentService finds them filled in its
		// handler.
		RefreshPrices();
		FireOnInitialize(true, null);
	}

	private void RefreshPrices()
	{
		_prices.Clear();
		ProductCollection products = _storeController.products;
		foreach (Product product in products.all)
		{
			// Stripping the prefix recovers the button id, so sku_gold_button_2 gives 2; an id
			// whose remainder is not an integer is skipped.
			string buttonIdString = product.definition.id.Replace("sku_gold_button_", string.Empty);
			int buttonId;
			if (int.TryParse(buttonIdString, out buttonId))
			{
				// The display price has two decimals followed by the ISO code, so 1.99 and USD
				// give "1.99 USD" under a culture that uses a dot. Add throws if two products
				// yield the same button id.
				_prices.Add(buttonId, new StorePriceInfo(product.definition.id,
					string.Format("{0:n2} {1}", product.metadata.localizedPrice, product.metadata.isoCurrencyCode),
					product.metadata.isoCurrencyCode));
			}
		}
	}

	private void SendPurchaseRequest(Product product)
	{
		NetworkConnection.Instance.SendRequest(new PlayMarketPurchaseRequest(product));
	}

	protected virtual void FireOnInitialize(bool success, string errorMessage)
	{
		var handler = OnInitialize;
		if (handler != null)
		{
			handler(success, errorMessage);
		}
	}
}
