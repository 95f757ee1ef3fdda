// Stand-in for Unity IAP's interfaces (UnityEngine.Purchasing).
namespace UnityEngine.Purchasing
{
	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
		void ConfirmPendingPurchase(Product product);
	}

	/// <summary>
	/// Empty here; Unity IAP's version declares GetExtension for store-specific extensions.
	/// </summary>
	public interface IExtensionProvider
	{
	}

	public interface IPurchasingModule
	{
	}
}
