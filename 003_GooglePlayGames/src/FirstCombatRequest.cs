/*
 * Sends code 0x00F6 with a new EmptyMessage on each call, so the request carries no data.
 */
using Transport.Messages.Common;

/// <summary>
/// 0x00F6
/// </summary>
public class FirstCombatRequest : BaseRequest
{
    public FirstCombatRequest() : base(0x00F6)
    {
    }
    public override object GenerateMessage()
    {
        return new EmptyMessage();
    }
}
