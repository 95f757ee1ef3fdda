/*
 * Sends an NPC id under code 0x0156, wrapping the stored id in a new single-int message on each
 * call.
 */
using Transport.Messages.Common.Single;
/// <summary>
/// 0x0156
/// </summary>
public class GetNpcDetailRequest : BaseRequest
{
	private readonly int _npcId;

	public GetNpcDetailRequest(int npcId) : base(0x0156)
	{
		_npcId = npcId;
	}
	public override object GenerateMessage() { return new SingleIntMessage(_npcId); }
}
