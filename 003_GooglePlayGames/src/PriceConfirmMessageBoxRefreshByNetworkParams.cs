/*
 * Message box parameters for a price confirmation dialog. It adds an EPriceKey to the caption,
 * icon, button handler and formatted message, which are passed unchanged to the base parameters.
 */
using UnityEngine;
using UnityEngine.UI;

//Класс с параметрами для показа диалога окна с ценой, из IAP покупок
public class PriceConfirmMessageBoxRefreshByNetworkParams : MessageBoxShowDialogParams
{
    private readonly EPriceKey _priceKey;

    public PriceConfirmMessageBoxRefreshByNetworkParams(string caption, Sprite icon, ButtonPressedHandler handler,
                                                        EPriceKey priceKey,
                                                        string message, params object[] messageArgs)
        : base(caption, icon, handler, message, messageArgs)
    {
        _priceKey = priceKey;
    }

    public EPriceKey PriceKey
    {
        get { return _priceKey; }
    }
}
