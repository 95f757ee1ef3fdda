/*
 * Sends one integer selector in a SingleIntMessage built in the constructor.
 */
using Transport.Messages.Common.Single;
using PBSerializator;

public class SelectLogonChestRequest : BaseRequest
{
	private readonly SingleIntMessage _message;

	public SelectLogonChestRequest(int selector) : base(347)
	{
		_message = new SingleIntMessage(selector);
	}

	public override object GenerateMessage() 
	{
		return _message;
	}
}
