// Stand-in for Unity IAP's enums (UnityEngine.Purchasing).
namespace UnityEngine.Purchasing
{
	/// <summary>
	/// Unity also defines NonConsumable and Subscription.
	/// </summary>
	public enum ProductType
	{
		Consumable
	}

	public enum InitializationFailureReason
	{
		PurchasingUnavailable,
		NoProductsAvailable,
		AppNotKnown
	}

	public enum PurchaseProcessingResult
	{
		Complete,
		Pending
	}

	public enum PurchaseFailureReason
	{
		PurchasingUnavailable,
		ExistingPurchasePending,
		ProductUnavailable,
		SignatureInvalid,
		UserCancelled,
		PaymentDeclined,
		Unknown
	}
}
