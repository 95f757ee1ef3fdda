/*
 * Sends a quest id under 0x0158, building a fresh single-int message from the stored id on each
 * call.
 */
using Transport.Messages.Common.Single;
/// <summary>
/// 0x0158
/// </summary>
public class DetailInfoFaceRequest : BaseRequest
{
	private readonly int _questId;
	public DetailInfoFaceRequest(int questId) : base(0x0158)
	{
		_questId = questId;
	}
	public override object GenerateMessage() { return new SingleIntMessage(_questId); }
}
