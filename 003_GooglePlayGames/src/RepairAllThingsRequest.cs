/*
 * Sends one bool, repairDressed, under code 341 (0x155), wrapped in a new single-bool message on
 * each call.
 */
using Transport.Messages.Common.Single;

/// <summary>
/// 0x0155
/// </summary>
public class RepairAllThingsRequest : BaseRequest
{
	private readonly bool _repairDressed;

	public RepairAllThingsRequest(bool repairDressed) : base(341)
	{
		_repairDressed = repairDressed;
	}

	public override object GenerateMessage() { return new SingleBoolMessage(_repairDressed); }
}
