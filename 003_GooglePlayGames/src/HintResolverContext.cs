/*
 * Turns clicks on thing hint dialogs into server requests for one fixed context window. The show
 * methods fill in a missing tab id through ResolveCurrentTabCallback, then ask ThingHintController
 * to open the dialog with OnThingHintDialogAction as the button handler. That handler dispatches
 * on the action: buying and learning may ask for confirmation first, the market actions chain
 * several requests and dialogs, repair confirms a price, and any other action is sent as a plain
 * context action. A response is acted on only when its WindowId equals this context's window, and
 * each success raises OnThingHintActionSuccess.
 */
using System;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Things.Actions;
using Transport.Messages.Responses.Things.Market;
using UnityDI;
using UnityEngine;

public delegate void ThingHintActionSuccess(ThingContextActionResponseMessage thingcontextactionresponse);

public class HintResolverContext {
    /// <summary>
    /// Fixed at construction. It is passed to every dialog and checked against every response, so
    /// this instance ignores responses meant for other windows.
    /// </summary>
    readonly EThingContextWindow _contextWindow;

    readonly ThingHintController _hintController;

    public event ThingHintActionSuccess OnThingHintActionSuccess;

    /// <summary>
    /// Optional. When set, it supplies the tab id through its out parameter whenever a show call
    /// passes none.
    /// </summary>
    public ResolveCurrentTab ResolveCurrentTabCallback;

    /// <summary>
    /// The hint itself is built by the shared ThingHintController resolved from the container here.
    /// </summary>
    public HintResolverContext(EThingContextWindow contextWindow) {
        _hintController = DependencyContainer.GetContainer().Resolve<ThingHintController>();
        _contextWindow = contextWindow;
    }

    public void ShowInventoryHint(int thingId, int inventoryId, int? currentQuantity, int? tabId) {
        // An explicit tabId wins. The callback is asked only when tabId is null, and tabId stays
        // null if no callback is set.
        if (!tabId.HasValue && ResolveCurrentTabCallback != null) {
            ResolveCurrentTabCallback(out tabId);
        }
        _hintController.ShowInventoryThingHint(thingId, inventoryId, _contextWindow, tabId, 
            currentQuantity, OnThingHintDialogAction);
    }

    #region DialogActons

    /// <summary>
    /// Called by the hint dialog's button event with the clicked action. id is the object the
    /// dialog was shown for, and dialog is the dialog to close once an action succeeds.
    /// </summary>
    void OnThingHintDialogAction(int id, int thingId, EThingActionType buttonId, EThingContextWindow contextWindow,
        int? tabId, int canUse, int? quantity, ResponseCallbackContext callbackContext, IDialog dialog) {
        switch (buttonId) {
            case EThingActionType.BUY:
                SendRequestWithConfirmCanUse(id, buttonId, contextWindow,
                    tabId, canUse, quantity, callbackContext, dialog, "messages.shop.buy_confirm",
                    "messages.shop.buy_canuse_item_confirm_msg");
                break;
            case EThingActionType.LEARN_MAGIC:
                SendRequestWithConfirmCanUse(id, buttonId, contextWindow,
                    tabId, canUse, quantity, callbackContext, dialog, "messages.shop.learn_confirm",
                    "messages.shop.learn_canuse_spell_confirm_msg");
                break;
            // The proposal list is requested with BUY as the action, so purchases made from it
            // later go out as BUY context actions, not as the list action.
            case EThingActionType.SHOW_MARKET_PROPOSAL_LIST:
                SendShowMarketProposalListRequest(id, EThingActionType.BUY, contextWindow, tabId, quantity,
                    callbackContext, dialog);
                break;
            case EThingActionType.PUT_ON_MARKET:
                SendPutOnMarketRequest(id, thingId, buttonId, contextWindow, 
                    tabId, quantity, callbackContext, dialog);
                break;
            case EThingActionType.REPAIR_INVENTORY:
                SendRepairInventoryRequest(id, buttonId, contextWindow, tabId,
                    quantity, callbackContext, dialog);
                break;
            // Every other action goes out unconfirmed as a plain context action.
            default:
                SendActionRequest(id, buttonId, contextWindow, tabId, quantity, callbackContext, dialog);
                break;
        }
    }

    #region PutOnMarket
    /// <summary>
    /// Chains three steps: fetch the market price restriction for id, load the thing's description,
    /// then close the hint and show the put-on-market dialog built from both. Cancelling that
    /// dialog sends nothing, and the hint is already closed by then.
    /// </summary>
    void SendPutOnMarketRequest(int id, int thingId, EThingActionType buttonId, EThingContextWindow contextWindow,
        int? tabId, int? quantity, ResponseCallbackContext callbackContext, IDialog dialog) {
        GetMarketPriceRestrictionRequest gmpr = new GetMarketPriceRestrictionRequest(id);
        NetworkConnection.Instance.SendRequest(callbackContext, gmpr, (short)384, id, msg =>
        {
            DependencyContainer.GetContainer().Resolve<GeneralThingInfoDescriptionManager>().Get(thingId,
                description =>
                {
                    dialog.Close();
                    var thingNamesService = DependencyContainer.GetContainer()
                            .Resolve<ThingNamesTextAssetBundleManager>();
                    string thingName = thingNamesService.GetThingName(thingId);
                    var dlg = DialogFactory.GetPutOnMarketConfirmDialog();
                    dlg.ShowDialog(new PutOnMarketConfirmDialogParams(
                        "messages.confirmsprice.market.put_on_market.caption",
                        result =>
                        {
                            if (result == EMessageBoxResult.MB_OK)
                            {
                                // Fields left empty in the dialog read as 0 through
                                // GetValueOrDefault before the create request is built.
                                int curQuantity = dlg.GetQuantity().GetValueOrDefault();
                                var tallPrice = dlg.GetTallPrice().GetValueOrDefault();
                                var goldPrice = dlg.GetGoldPrice().GetValueOrDefault();
                                var singleLot = dlg.IsSingleSlot;
                                SendCreateMarketContentRequest(id, buttonId, contextWindow,
                                    tabId, curQuantity, tallPrice, goldPrice, singleLot, callbackContext);
                            }
                        }, "messages.confirmsprice.market.put_on_market.message", description,
                        (MarketPriceRestrictionMessage) msg, thingName), ECanvasType.MessageBox);
                });
        });
    }

    void SendCreateMarketContentRequest(int id, EThingActionType buttonId, EThingContextWindow contextWindow,
        int? tabId, int quantity, float tallPrice, float goldPrice, bool singleLot, ResponseCallbackContext callbackContext) {
        // A missing tabId is sent as 0. Quantity, both prices and the single-lot flag travel in
        // the same request.
        var atqr = new ContextActionRequest(id, (int)buttonId, (int)contextWindow, tabId.GetValueOrDefault(),
            quantity, tallPrice, goldPrice, singleLot);
        NetworkConnection.Instance.SendRequest(callbackContext, atqr, (short)416, id, msg =>
        {
            var contextActionResponse = (ThingContextActionResponseMessage)msg;
            // Compared with the instance field, not the contextWindow argument, so only responses
            // for this context's window are handled.
            if (contextActionResponse.WindowId == (int)_contextWindow) {
                if (contextActionResponse.Success) {
                    FireOnThingHintActionSuccess(contextActionResponse);
                } else {
                    AirMessageScript.ShowErrorNotification(contextActionResponse.ErrorMessage);
                }
            }
        });
    }

    #endregion

    #region BuyItemOnMarket
    /// <summary>
    /// Fetches the offers for id, loads the description, closes the hint, and shows a sorted list
    /// of offers, each one wired to OnMarketContentBuy.
    /// </summary>
    void SendShowMarketProposalListRequest(int id, EThingActionType buttonId, EThingContextWindow contextWindow,
        int? tabId, int? quantity, ResponseCallbackContext callbackContext, IDialog dialog) {
        var atqr = new MarketProposalListRequest(id);
        NetworkConnection.Instance.SendRequest(callbackContext, atqr, (short)223, id, msg =>
        {
            var list = (ProposalsResponceResponseMessage)msg;

            DependencyContainer.GetContainer().Resolve<GeneralThingInfoDescriptionManager>().Get(
                id, description =>
                {
                    dialog.Close();
                    var marketProposalDialog = DialogFactory.GetMarketProposalListDialog();
                    var _items = new System.Collections.Generic.List<MarketProposalListItemDTO>();
                    var items = new ListWrapper<MarketProposalListItemDTO>(_items);
                    // dto is declared inside the loop, so each OnBuy closure holds its own offer.
                    foreach (ProposalsResponceResponseItemMessage item in list.Items) {
                        var dto = new MarketProposalListItemDTO(description, item);
                        dto.OnBuy += () => OnMarketContentBuy(description, items, dto, buttonId, contextWindow,
                            tabId, marketProposalDialog, callbackContext);
                        _items.Add(dto);
                    }
                    // Sorted by the DTO's own comparison before the dialog is shown.
                    _items.Sort();
                    marketProposalDialog.ShowDialog(new MarketProposalListDialogParams(description, items), ECanvasType.ModalWindow);
                });
        });
    }
    void OnMarketContentBuy(IGeneralThingInfoDescription description, ListWrapper<MarketProposalListItemDTO> list, 
        MarketProposalListItemDTO dto, EThingActionType buttonId, EThingContextWindow contextWindow, int? tabId, 
        MarketProposalListDialog marketProposalDialog, ResponseCallbackContext callbackContext) {
        var thingNamesService = DependencyContainer.GetContainer()
            .Resolve<ThingNamesTextAssetBundleManager>();
        string thingName = thingNamesService.GetThingName(description.ThingId);
        // On OK the chosen quantity goes to SendBuyOnMarketRequest. A single-slot offer passes its
        // full Quantity where other offers pass 1.
        DialogFactory.ShowPriceQuantityConfirmMessageBox(
            "messages.confirmsprice.market.confirm_buy.caption",
            (result, quantity) => {
                if (result == EMessageBoxResult.MB_OK) {
                    SendBuyOnMarketRequest(list, dto, buttonId, contextWindow, tabId, quantity,
                        marketProposalDialog, callbackContext);
                }
            }, dto.Price.Convert(), !dto.SingleSlot, description, dto.SingleSlot ? dto.Quantity : 1, dto.Quantity, 
            dto.Quantity, "messages.confirmsprice.market.confirm_buy.message", thingName);
    }

    void SendBuyOnMarketRequest(ListWrapper<MarketProposalListItemDTO> list, MarketProposalListItemDTO dto,
        EThingActionType buttonId, EThingContextWindow contextWindow, int? tabId, int quantity,
        MarketProposalListDialog marketProposalDialog, ResponseCallbackContext callbackContext) {
        // Targets the offer's MarketContentId, not the thing id, both in the request and as the id
        // argument of SendRequest.
        var atqr = new ContextActionRequest(dto.MarketContentId, (int)buttonId, (int)contextWindow,
            tabId.GetValueOrDefault(), quantity);
        NetworkConnection.Instance.SendRequest(callbackContext, atqr, (short)416, dto.MarketContentId, msg =>
        {
            var contextActionResponse = (ThingContextActionResponseMessage)msg;
            if (contextActionResponse.WindowId == (int)_contextWindow) {
                if (contextActionResponse.Success) {
                    // Keeps the list in step with the purchase. An offer bought out is removed,
                    // and the dialog closes once no offers remain; otherwise the offer's Quantity
                    // drops. Example: with 5 on offer, buying 2 leaves 3, and buying 5 removes it.
                    if (dto.Quantity <= quantity) {
                        list.RemoveItem(dto);
                        if (list.Count == 0) {
                            marketProposalDialog.Close();
                        }
                    } else {
                        dto.Quantity = dto.Quantity - quantity;
                    }
                    FireOnThingHintActionSuccess(contextActionResponse);
                } else {
                    AirMessageScript.ShowErrorNotification(contextActionResponse.ErrorMessage);
                }
            }
        });
    }

    #endregion

    #region common
    /// <summary>
    /// Most actions end here. The hint dialog closes only after a successful response; a failure
    /// shows the server's error message and leaves the dialog open.
    /// </summary>
    void SendActionRequest(int id, EThingActionType buttonId, EThingContextWindow contextWindow, int? tabId, int? quantity,
        ResponseCallbackContext callbackContext, IDialog dialog) {
        var atqr = new ContextActionRequest(id, (int)buttonId, (int)contextWindow, tabId.GetValueOrDefault(), quantity);
        NetworkConnection.Instance.SendRequest(callbackContext, atqr, (short)416, id, msg =>
        {
            var contextActionResponse = (ThingContextActionResponseMessage)msg;
            if (contextActionResponse.WindowId == (int)_contextWindow) {
                if (contextActionResponse.Success) {
                    FireOnThingHintActionSuccess(contextActionResponse);
                    if (dialog != null) {
                        dialog.Close();
                    }
                } else {
                    AirMessageScript.ShowErrorNotification(contextActionResponse.ErrorMessage);
                }
            }
        });
    }

    void SendRequestWithConfirmCanUse(int id, EThingActionType buttonId, EThingContextWindow contextWindow, int? tabId,
        int canUse, int? quantity, ResponseCallbackContext callbackContext, IDialog dialog, string confirmCaption, string confirmMessage) {
        // A nonzero canUse first asks for confirmation with the given caption and message, and
        // cancelling sends nothing. A zero canUse sends at once.
        if (canUse != 0) {
            DialogFactory.ShowConfirmMessageBox(confirmCaption, null, result =>
            {
                if (result == EMessageBoxResult.MB_OK) {
                    SendActionRequest(id, buttonId, contextWindow, tabId, quantity, callbackContext, dialog);
                }
            }, confirmMessage);
        }
        else {
            SendActionRequest(id, buttonId, contextWindow, tabId, quantity, callbackContext, dialog);
        }
    }

    #endregion

    #region RepairInventory
    void SendRepairInventoryRequest(int id, EThingActionType buttonId, EThingContextWindow contextWindow, int? tabId,
        int? quantity, ResponseCallbackContext callbackContext, IDialog dialog) {
        // Shows a repair price for the single id under EPriceKey.RepairSomeThings; the repair
        // action is sent only on OK.
        DialogFactory.ShowPriceConfirmMessageBox("messages.confirmsprice.repair.single_thing.caption", null, result =>
        {
            if (result == EMessageBoxResult.MB_OK) {
                var atqr = new ContextActionRequest(id, (int) buttonId, (int) contextWindow,
                    tabId.GetValueOrDefault(), quantity);
                NetworkConnection.Instance.SendRequest(callbackContext, atqr, (short)416, id, msg =>
                {
                    var contextActionResponse = (ThingContextActionResponseMessage) msg;
                    if (contextActionResponse.WindowId == (int) _contextWindow) {
                        if (contextActionResponse.Success) {
                            FireOnThingHintActionSuccess(contextActionResponse);
                            // Only a ThingHintDialog is told about the repair; any other dialog
                            // gets only the success event.
                            var hintDialog = dialog as ThingHintDialog;
                            if (hintDialog != null) {
                                int? tabID = null;
                                // Passes the Id of the last ChangesInTab entry whose Id differs
                                // from id, or null when there is none. Example: entries 7 and 3
                                // with id 7 give 3.
                                foreach (var changeTab in contextActionResponse.ChangesInTab) {
                                    if (changeTab.Id != id) {
                                        tabID = changeTab.Id;
                                    }
                                }
                                hintDialog.RepairSuccess(tabID);
                            }
                        } else {
                            AirMessageScript.ShowErrorNotification(contextActionResponse.ErrorMessage);
                        }
                    }
                });
            }
        }, EPriceKey.RepairSomeThings, new System.Collections.Generic.List<int> {id} , "messages.confirmsprice.repair.single_thing.message");
    }

    #endregion

    #endregion

    /// <summary>
    /// Resolves the tab the same way as ShowInventoryHint, for a thing shown with a given price
    /// instead of an inventory item.
    /// </summary>
    public void ShowThingHint(int thingId, UserCashMessage price, int? tabId) {
        if (!tabId.HasValue && ResolveCurrentTabCallback != null) {
            ResolveCurrentTabCallback(out tabId);
        }
        _hintController.ShowThingHint(thingId, _contextWindow, tabId, price, OnThingHintDialogAction);
    }

    /// <summary>
    /// Unlike the other show methods, tabId is passed on as given and ResolveCurrentTabCallback is
    /// not consulted.
    /// </summary>
    public void ShowQuickButtonHint(EHintType hintType, int id, int? subId, UserCashMessage price, int? tabId) {
        _hintController.ShowQuickButtonHint(hintType, id, subId, _contextWindow, price, tabId, OnThingHintDialogAction);
    }

    public void OnDestroy() {
        
    }

    protected virtual void FireOnThingHintActionSuccess(ThingContextActionResponseMessage thingcontextactionresponse) {
        // Copies the event to a local first, so an unsubscribe between the null check and the call
        // cannot leave it null.
        var handler = OnThingHintActionSuccess;
        if (handler != null) {
            handler(thingcontextactionresponse);
        }
    }
}
