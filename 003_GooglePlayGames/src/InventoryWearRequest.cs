/*
 * Requests worn inventory under code 0x178. The parameterless constructor leaves userId at 0, and
 * that 0 is sent as Value.
 */
using Transport.Messages.Common.Single;
/// <summary>
/// 0x178
/// </summary>
public class InventoryWearRequest : BaseRequest
{
    private readonly int userId;

    public InventoryWearRequest() : base(0x178)
    {
    }

    public InventoryWearRequest(int userId) : base(0x178)
    {
        this.userId = userId;
    }
    public override object GenerateMessage()
    {
        return new OptionalIntMessage {Value=userId};
    }
}
