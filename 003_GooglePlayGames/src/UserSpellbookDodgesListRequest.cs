/*
 * Sends a selector int for the spellbook dodges list under code 0x0189, in a message built once.
 */
using Transport.Messages.Common.Single;

public class UserSpellbookDodgesListRequest : BaseRequest
{
	private readonly SingleIntMessage _message;

	public UserSpellbookDodgesListRequest(int selector) : base(0x0189)
	{
		_message = new SingleIntMessage(selector);
	}
	public override object GenerateMessage() { return _message; }
}
