/*
 * Asks the player to confirm a paid repair, sends the repair request once they confirm, and
 * reports the server's answer as a notification. The listener for message id 361 is added in
 * OnInjected and removed in OnDestroy, so both calls must use the same id and handler or responses
 * keep arriving after destruction. The two repair methods differ only in the flag passed to
 * RepairAllThingsRequest and in the price key and confirmation text shown.
 */
using Transport.Messages.Common;
using UnityDI;
using UnityEngine;

public class BlacksmithController : IController, IDependent
{
    public void OnInjected()
    {
        NetworkConnection.Instance.AddMessageListener(361, OnRepairAllThingsResponse);
    }

    public void OnDestroy()
    {
        NetworkConnection.Instance.RemoveMessageListener(361, OnRepairAllThingsResponse);
    }

    public void RepairAllThings()
    {
        DialogFactory.ShowPriceConfirmMessageBox(
            ResourceStrings.GetString("messages.blacksmith.thingsrepair"),
            null,
            delegate(EMessageBoxResult result) {
                // Any result other than MB_OK, such as cancelling, sends nothing.
                if (result == EMessageBoxResult.MB_OK)
                {
                    NetworkConnection.Instance.SendRequest(new RepairAllThingsRequest(false));
                }
            },
            EPriceKey.RepairAllThings,
            ResourceStrings.GetString("messages.blacksmith.repairallthingsconfirm")
        );
    }

    public void RepairWornThings()
    {
        DialogFactory.ShowPriceConfirmMessageBox(
            ResourceStrings.GetString("messages.blacksmith.thingsrepair"),
            null,
            delegate(EMessageBoxResult result) {
                if (result == EMessageBoxResult.MB_OK)
                {
                    NetworkConnection.Instance.SendRequest(new RepairAllThingsRequest(true));
                }
            },
            EPriceKey.RepairWearedThings,
            ResourceStrings.GetString("messages.blacksmith.repairwornthingsconfirm")
        );
    }

    private void OnRepairAllThingsResponse(object msg)
    {
        BooleanStringMessage response = (BooleanStringMessage)msg;
        // On failure the server's own text is shown; on success a local string is used instead.
        if (!response.Success)
        {
            AirMessageScript.ShowErrorNotification(response.Message);
        }
        else 
        {
            AirMessageScript.ShowSuccessNotification(ResourceStrings.GetString("messages.blacksmith.repairsuccess"));
        }
    }
}
