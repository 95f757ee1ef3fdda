/*
 * Packs store purchases into one consume message, keeping each purchase's original JSON and
 * signature in input order. The message is built once in the constructor and returned by
 * GenerateMessage.
 */
using OnePF;
using PBSerializator;
using System.Collections.Generic;
using Transport.Messages.Requests.Payments;

public class PlayMarketConsumePurchasesRequest : BaseRequest
{
	private readonly MobileConsumePurchasesRequestMessage _message;

	public PlayMarketConsumePurchasesRequest(IList<Purchase> purchases) : base(386)
	{
		_message = new MobileConsumePurchasesRequestMessage();
		List<MobilePurchaseRequestMessage> list = new List<MobilePurchaseRequestMessage>(purchases.Count);
		foreach (Purchase purchase in purchases)
		{
			list.Add(new MobilePurchaseRequestMessage(purchase.OriginalJson, purchase.Signature));
		}
		_message.Items = list;
	}
	
	public override object GenerateMessage()
	{
		return _message;
	}
}
