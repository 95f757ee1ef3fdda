/*
 * Asks under code 0x0163 for the market price limits of one inventory entry, sending its id as a
 * single int built once.
 */
using Transport.Messages.Common.Single;

/// <summary>
/// 0x0163
/// </summary>
public class GetMarketPriceRestrictionRequest : BaseRequest
{
    private readonly SingleIntMessage _message;

    public GetMarketPriceRestrictionRequest(int inventoryId) : base(0x0163)
    {
        _message = new SingleIntMessage(inventoryId);
    }

    public override object GenerateMessage()
    {
        return _message;
    }
}
