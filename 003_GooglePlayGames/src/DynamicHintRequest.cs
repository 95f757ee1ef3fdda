/*
 * Requests a dynamic hint under code 0x017D, using the same message type as the list request.
 * SubId is copied only when the caller gives one.
 */
using PBSerializator;
using Transport.Messages.Requests.Hints;

/// <summary>
/// 0x017D
/// </summary>
public class DynamicHintRequest : BaseRequest
{
	private readonly DynamicHintRequestMessage _message;

	public DynamicHintRequest(EHintType hintType, int id, int? subId) : base(0x017D)
	{
		_message = new DynamicHintRequestMessage((int) hintType, id);

		if (subId.HasValue)
		{
			_message.SubId = subId;
		}
	}

	public override object GenerateMessage() { return _message; }
}
