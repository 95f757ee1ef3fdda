/*
 * Requests a dynamic hint list under code 0x0180 from a hint type and an id. SubId is copied into
 * the message only when the caller gives one.
 */
using PBSerializator;
using Transport.Messages.Requests.Hints;

/// <summary>
/// 0x0180
/// </summary>
public class DynamicHintListRequest : BaseRequest
{
	private readonly DynamicHintRequestMessage _message;

	public DynamicHintListRequest(EHintType hintType, int id, int? subId) : base(0x0180)
	{
		_message = new DynamicHintRequestMessage((int) hintType, id);

		if (subId.HasValue)
		{
			_message.SubId = subId;
		}
	}

	public override object GenerateMessage() { return _message; }
}
