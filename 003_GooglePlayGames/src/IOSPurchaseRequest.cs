/*
 * Forwards a Unity IAP product's receipt string as a text message under code 396 (0x18C). The
 * receipt is read once, at construction.
 */
using Transport.Messages.Common;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// 0x018C
/// </summary>
public class IOSPurchaseRequest : BaseRequest
{
	private readonly TextMessage _message;
	
	public IOSPurchaseRequest(Product product) : base(396)
	{ 
		_message = new TextMessage(product.receipt);
	}
	public override object GenerateMessage() { return _message; }
}
