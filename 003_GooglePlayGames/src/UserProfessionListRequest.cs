/*
 * Requests the profession list under code 0x01B7, with a fresh EmptyMessage on each call.
 */
using Transport.Messages.Common;

/// <summary>
/// 0x01B7
/// </summary>
public class UserProfessionListRequest : BaseRequest
{
	public UserProfessionListRequest() : base(0x01B7) { }

	public override object GenerateMessage() { return new EmptyMessage(); }
}
