/*
 * Asks the player to confirm a priced talls repartition and sends the request on OK; a successful
 * server reply shows a notification. The reply handler is registered on injection and removed on
 * destroy.
 */
using Transport.Messages.Common;
using UnityDI;

public class RepartitionController : IController, IDependent
{
    public void OpenTallsRepartitionDialog()
    {
        DialogFactory.ShowPriceConfirmMessageBox("messages.confirmsprice.repartition.talls.caption", null, OnConfirmTallsRepartitionPressed, EPriceKey.TallsRepartition, "messages.confirmsprice.repartition.talls.text");
    }

    /// <summary>
    /// Only OK sends the request; any other result does nothing.
    /// </summary>
    private void OnConfirmTallsRepartitionPressed(EMessageBoxResult result)
    {
        if (result == EMessageBoxResult.MB_OK)
        {
            NetworkConnection.Instance.SendRequest(new RepartitionRequest(false, null));
        }
    }

    /// <summary>
    /// A failed reply shows nothing.
    /// </summary>
    private void OnRepartitionResponse(object msg)
    {
        var response = ((BooleanStringMessage) msg);
        if (response.Success)
        {
            AirMessageScript.ShowSuccessNotification("messages.confirmsprice.repartition.success");
        }
    }

    public void OnDestroy()
    {
        NetworkConnection.Instance.RemoveMessageListener(68, OnRepartitionResponse);
    }

    public void OnInjected()
    {
        NetworkConnection.Instance.AddMessageListener(68, OnRepartitionResponse);
    }
}
