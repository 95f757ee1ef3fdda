/*
 * Builds request 0x43 from a gold flag and an optional race. Race is set on the message only when
 * a value is given.
 */
using Transport.Messages.Requests.User;

/// <summary>
/// 0x43
/// </summary>
public class RepartitionRequest : BaseRequest
{
    private readonly RepartitionRequestMessage message;
    public RepartitionRequest(bool gold, int? race) : base(0x43)
    {
        message = new RepartitionRequestMessage(gold);
        if (race.HasValue)
        {
            message.Race=race;
        }
    }
    
    public override object GenerateMessage()
    {
        return message;
    }
}
