/*
 * Sends a purchase under code 398 (0x18E). A Unity IAP product puts its receipt into both message
 * fields, while a OnePF purchase sends its original JSON and its signature.
 */
using Transport.Messages.Requests.Payments;
using UnityEngine.Purchasing;

/// <summary>
/// 0x018E
/// </summary>
public class PlayMarketPurchaseRequest : BaseRequest
{
	private readonly MobilePurchaseRequestMessage _message;
	
	public PlayMarketPurchaseRequest(Product product) : base(398)
	{ 
		_message = new MobilePurchaseRequestMessage(product.receipt, product.receipt);
	}

	public PlayMarketPurchaseRequest(OnePF.Purchase purchase) : base(398)
	{
		_message = new MobilePurchaseRequestMessage(purchase.OriginalJson, purchase.Signature);
	}
	public override object GenerateMessage() { return _message; }
}
