/*
 * Opens hint dialogs for things, inventory items and quick buttons, each after loading data from
 * the server. Thing and inventory hints first get the thing's description from
 * GeneralThingInfoDescriptionManager, then send a context request, and CreateThingHintDialog picks
 * the dialog from the description's type. Each request runs under a ResponseCallbackContext that
 * is destroyed together with its dialog. Button clicks are forwarded to the caller's handler, and
 * each created dialog goes to the per-call handler and to the shared OnCreateHintDialog event. A
 * listener added in OnInjected and removed in OnDestroy shows craft result dialogs.
 */
using System;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Hints;
using Transport.Messages.Responses.Things.Thinginfo.Contextinfo;
using Transport.Messages.Responses.User.Professions;
using UnityDI;

public class ThingHintController : IController, IDependent {
    [Dependency]
    public GeneralThingInfoDescriptionManager GeneralThingInfoDescriptionManager { get; set; }

    public event OnCreateHintDialog OnCreateHintDialog;

    /// <summary>
    /// Paired with the removal in OnDestroy, which must name the same code and the same method.
    /// </summary>
    public void OnInjected() {
        NetworkConnection.Instance.AddMessageListener(442,
            OnCraftResultsDialogResponse);
    }

    public void OnDestroy() {
        NetworkConnection.Instance.RemoveMessageListener(442,
            OnCraftResultsDialogResponse);
    }

    /// <summary>
    /// Inventory hints use the sell price from the inventory response as the dialog price.
    /// </summary>
    public void ShowInventoryThingHint(int thingId, int inventoryId, EThingContextWindow contextWindow, int? tabId,
        int? currentQuantity,
        ThingHintDialogActionHandler thingHintDialogActionHandler = null,
        OnCreateHintDialog hintDialogCreateHandler = null, 
        ECanvasType canvasType = ECanvasType.ModalWindow) {
        GeneralThingInfoDescriptionManager.Get(thingId, description =>
        {
            // Created per request with the same code as the request, and destroyed with the dialog
            // through OnDialogDestroy in CreateThingHintDialog.
            ResponseCallbackContext callbackContext = new ResponseCallbackContext(new short[] {387});
            NetworkConnection.Instance.SendRequest(callbackContext, new ContextInventoryThingHintRequest(inventoryId, contextWindow),
                (short)387, inventoryId, 
                msg =>
                {
                    var thingHintContext = (ContextInventoryThingHintResponseMessage)msg;
                    CreateThingHintDialog(description, thingHintContext, contextWindow, tabId, currentQuantity, 
                        thingHintContext.SellPrice, thingHintDialogActionHandler, hintDialogCreateHandler, callbackContext, canvasType);
                });
        });
    }

    /// <summary>
    /// Only GeneralThingInfoDescription and GeneralPrescriptionInfoDescription produce a dialog.
    /// For any other type no dialog is shown, no handler runs, and callbackContext is not tied to a
    /// dialog.
    /// </summary>
    void CreateThingHintDialog(IGeneralThingInfoDescription thingHintGeneralInfo, object thingHintContext, 
        EThingContextWindow contextWindow, int? tabId, int? currentQuantity, UserCashMessage price,
        ThingHintDialogActionHandler thingHintDialogActionHandler, OnCreateHintDialog hintDialogCreateHandler, 
        ResponseCallbackContext callbackContext, ECanvasType canvasType) {


        IDialog hintDialog = null;
        var thingId = thingHintGeneralInfo.ThingId;

        if (thingHintGeneralInfo is GeneralThingInfoDescription) {
            var dialog = DialogFactory.ShowThingHintDialog((GeneralThingInfoDescription) thingHintGeneralInfo,
                thingHintContext, contextWindow, price, currentQuantity, tabId, canvasType);

            if (thingHintDialogActionHandler != null) {
                // Adds the thing id, the call's window, the tab and the callback context to the
                // dialog's click data before calling the handler, and passes the dialog so the
                // handler can close it.
                dialog.OnThingHintDialogButtonClick += (id, buttonId, type, canUse, quantity) => 
                    thingHintDialogActionHandler(id, thingId, buttonId, contextWindow, tabId, canUse, quantity, callbackContext, dialog);
            }

            hintDialog = dialog;
        }
        else if (thingHintGeneralInfo is GeneralPrescriptionInfoDescription) {
            var dialog = DialogFactory.ShowPrescriptionHintDialog((GeneralPrescriptionInfoDescription) thingHintGeneralInfo,
                thingHintContext,
                contextWindow, price, currentQuantity, tabId, canvasType);

            if (thingHintDialogActionHandler != null) {
                dialog.OnThingHintDialogButtonClick += (id, buttonId, type, canUse, quantity) => 
                    thingHintDialogActionHandler(id, thingId, buttonId, contextWindow, tabId, canUse, quantity, callbackContext, dialog);
            }
            // Clicking an item inside a prescription opens that item's hint with no actions, no
            // price and no handlers.
            dialog.OnItemClick += id => ShowThingHint(id, EThingContextWindow.WINDOW_WITHOUT_ACTION, null, null);

            hintDialog = dialog;
        }

        if (hintDialog != null) {
            if (callbackContext != null) {
                hintDialog.OnDialogDestroy += callbackContext.Destroy;
            }

            if (hintDialogCreateHandler != null) {
                hintDialogCreateHandler(hintDialog);
            }

            // The per-call handler runs first, then the shared event.
            if (OnCreateHintDialog != null) {
                OnCreateHintDialog(hintDialog);
            }
        }
    }

    /// <summary>
    /// Unlike the thing hints, no description is loaded here; the dialog is built from the response
    /// alone.
    /// </summary>
    public void ShowQuickButtonHint(EHintType hintType, int id, int? subId, EThingContextWindow contextWindow, UserCashMessage price, int? tabId,
        ThingHintDialogActionHandler thingHintDialogActionHandler = null, OnCreateHintDialog hintDialogCreateHandler = null) {
        ResponseCallbackContext callbackContext = new ResponseCallbackContext(new short[] {422});
        NetworkConnection.Instance.SendRequest(callbackContext, new ContextQuickButtonHintRequest(hintType, id, subId, contextWindow), 
            (short)422, id, 
            msg =>
            {
                var spellHintResponse = (ContextQuickButtonHintResponseMessage)msg;
                var dialog = DialogFactory.ShowContextQuickButtonHintDialog(spellHintResponse, 
                    contextWindow, price, tabId);

                if (thingHintDialogActionHandler != null) {
                    // The handler gets the requested id and 0 as the thing id; the spellId from
                    // the click is not used.
                    dialog.OnSpellHintDialogButtonClick += (spellId, buttonId, type, canUse, quantity) =>
                        thingHintDialogActionHandler(id, 0, buttonId, contextWindow, tabId, canUse, quantity, callbackContext, dialog);
                }

                dialog.OnDialogDestroy += callbackContext.Destroy;

                if (hintDialogCreateHandler != null) {
                    hintDialogCreateHandler(dialog);
                }

                if (OnCreateHintDialog != null) {
                    OnCreateHintDialog(dialog);
                }
            });
    }

    /// <summary>
    /// The context request uses thingId directly, and the dialog gets no current quantity.
    /// </summary>
    public void ShowThingHint(int thingId, EThingContextWindow contextWindow, int? tabId, UserCashMessage price,
        ThingHintDialogActionHandler thingHintDialogActionHandler = null,
        OnCreateHintDialog hintDialogCreateHandler = null,
        ECanvasType canvasType = ECanvasType.ModalWindow) {
        GeneralThingInfoDescriptionManager.Get(thingId, description =>
        {
            ResponseCallbackContext callbackContext = new ResponseCallbackContext(new short[] {386});
            NetworkConnection.Instance.SendRequest(callbackContext, new ContextThingHintRequest(thingId, contextWindow), 
                (short)386, thingId, 
                msg =>
                {
                    var thingHintContext = (ContextThingHintResponseMessage)msg;
                    CreateThingHintDialog(description, thingHintContext, contextWindow, tabId, null, 
                        price, thingHintDialogActionHandler, hintDialogCreateHandler, callbackContext, canvasType);
                });
        });
    }

    private void OnCraftResultsDialogResponse(Object msg) {
        // Every message arriving through this listener is cast to CraftResultDialogResponseMessage
        // and shown at once.
        CraftResultDialogResponseMessage response = (CraftResultDialogResponseMessage) msg;
        DialogFactory.ShowCraftResultDialog(response);
    }
}
