/*
 * Message box parameters extended with the item's description and its market price restrictions.
 * The icon is passed as null while an icon is still requested, so the base substitutes the default
 * message-box icon. PutOnMarketConfirmDialog takes its quantity and price bounds from the
 * restrictions and its item icon from the description.
 */
using DG.Tweening.Plugins;
using Transport.Messages.Responses.Things.Market;

public class PutOnMarketConfirmDialogParams : MessageBoxShowDialogParams
{
    private readonly IGeneralThingInfoDescription _thingDescription;
    private readonly MarketPriceRestrictionMessage _marketPriceRestrictionMessage;

    public PutOnMarketConfirmDialogParams(string caption, ButtonPressedHandler handler, string message, IGeneralThingInfoDescription thingDescription, MarketPriceRestrictionMessage marketPriceRestrictionMessage, params object[] messageArgs) 
        : base(caption, null, handler, message, messageArgs)
    {
        _thingDescription = thingDescription;
        _marketPriceRestrictionMessage = marketPriceRestrictionMessage;
    }

    public IGeneralThingInfoDescription ThingDescription { get { return _thingDescription; } }

    public MarketPriceRestrictionMessage MarketPriceRestrictionMessage { get { return _marketPriceRestrictionMessage; } }
}
