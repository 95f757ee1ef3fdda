/*
 * Builds the row of action buttons for a modal item dialog from an integer action mask. A subclass
 * calls CreateActionPanel with the mask. That method wraps the mask in an ActionMaskParser, shows
 * ActionPanel and runs SetActionButtons, which caches the three button prefabs and adds one button
 * per set flag. Each button gets a prefab picked by action type, a localized label, and a click
 * listener that passes its action type back to the subclass through FireActionButtonClick.
 * CreateCancelButton reuses the cached default prefab, so it only works after SetActionButtons has
 * run.
 */
using Transport.Messages.Common.User;
using UnityEngine;
using UnityEngine.UI;

public abstract class ActionHintBase<TParams> : BaseModalDialogWithCloseButton<TParams>
{
    /// <summary>
    /// Container that CreateActionPanel switches on when the parsed mask is not empty; nothing here
    /// switches it off again.
    /// </summary>
    [SerializeField] protected Transform ActionPanel;
    /// <summary>
    /// Parent for every action and cancel button; SetParent with false keeps each button's local
    /// layout values.
    /// </summary>
    [SerializeField] protected Transform ActionButtonsParent;

    /// <summary>
    /// Prefab caches are filled on each SetActionButtons call and stay null until then, which
    /// CreateCancelButton depends on.
    /// </summary>
    private GameObject _defaultButtonPrefab;
    private GameObject _defaultGreenButtonPrefab;
    private GameObject _defaultRedButtonPrefab;

    /// <summary>
    /// Receives the action type bound to the clicked button; each button's listener captures its
    /// own type.
    /// </summary>
    protected abstract void FireActionButtonClick(EThingActionType buttonId);
    protected abstract UserCashMessage GetActionPrice(EThingActionType actionType);

    /// <summary>
    /// Adds at most one button per flag, so the order of buttons under ActionButtonsParent follows
    /// the order of these checks. An override that skips the base call leaves the prefab fields
    /// null, and CreateCancelButton then has no prefab to instantiate.
    /// </summary>
    protected virtual void SetActionButtons(ActionMaskParser actionMask)
    {
        // Prefabs are read again from the shared VisualPrefabsHolder instance on every call.
        _defaultButtonPrefab = VisualPrefabsHolder.Instance.DefaultButtonPrefab;
        _defaultRedButtonPrefab = VisualPrefabsHolder.Instance.RedDefaultButtonPrefab;
        _defaultGreenButtonPrefab = VisualPrefabsHolder.Instance.GreenButtonPrefab;
        
        if (actionMask.IsDress)
        {
            CreateActionButton(EThingActionType.DRESS, ResourceStrings.GetString("things.actions.dress"));
        }

        if (actionMask.IsDressAdditionalSlot)
        {
            CreateActionButton(EThingActionType.DRESS_ADDITIONAL_SLOT, ResourceStrings.GetString("things.actions.dressadditionalslot"));
        }

        if (actionMask.IsTakeOff)
        {
            CreateActionButton(EThingActionType.TAKE_OFF, ResourceStrings.GetString("things.actions.takeoff"));
        }

        if (actionMask.IsUse)
        {
            CreateActionButton(EThingActionType.USE, ResourceStrings.GetString("things.actions.use"));
        }

        if (actionMask.IsBuy)
        {
            CreateActionButton(EThingActionType.BUY, ResourceStrings.GetString("things.actions.buy"));
        }

        if (actionMask.IsRemoveFromSale)
        {
            CreateActionButton(EThingActionType.REMOVE_FROM_SALE, ResourceStrings.GetString("things.actions.removefromsale"));
        }

        if (actionMask.IsCraft)
        {
            CreateActionButton(EThingActionType.CRAFT, ResourceStrings.GetString("things.actions.craft"));
        }

        if (actionMask.IsPassInTreasury)
        {
            CreateActionButton(EThingActionType.PASS_IN_TREASURY, ResourceStrings.GetString("things.actions.passintreasury"));
        }

        // The return-to-treasury button appears under its own flag, apart from pass-to-treasury.
        if (actionMask.IsReturnIntreasury)
        {
            CreateActionButton(EThingActionType.RETURN_IN_TREASURY, ResourceStrings.GetString("things.actions.returnintreasury"));
        }

        if (actionMask.IsLearnMagic)
        {
            CreateActionButton(EThingActionType.LEARN_MAGIC, ResourceStrings.GetString("things.actions.learnmagic"));
        }
        
        if (actionMask.IsSell)
        {
            CreateActionButton(EThingActionType.SELL, ResourceStrings.GetString("things.actions.sell"));
        }

        if (actionMask.IsShowProposalList)
        {
            CreateActionButton(EThingActionType.SHOW_MARKET_PROPOSAL_LIST, ResourceStrings.GetString("things.actions.showproposallist"));
        }

        if (actionMask.IsPutOnMarket)
        {
            CreateActionButton(EThingActionType.PUT_ON_MARKET, ResourceStrings.GetString("things.actions.putonmarket"));
        }

        if (actionMask.IsGetFromBox)
        {
            CreateActionButton(EThingActionType.GET_FROM_BOX, ResourceStrings.GetString("things.actions.getthingfrombox"));
        }

        if (actionMask.IsPutToBox)
        {
            CreateActionButton(EThingActionType.PUT_TO_BOX, ResourceStrings.GetString("things.actions.put_to_box"));
        }
    }

    /// <summary>
    /// Builds buttons only when the parser does not report an empty mask, but returns the parser in
    /// both cases so callers can read its flags. Buttons are appended, so calling this twice on one
    /// dialog adds a second set.
    /// </summary>
    protected ActionMaskParser CreateActionPanel(int actionMask)
    {
        var actionMaskParser = new ActionMaskParser(actionMask);
        if (!actionMaskParser.IsNone)
        {
            ActionPanel.gameObject.SetActive(true);
            SetActionButtons(actionMaskParser);
        }
        return actionMaskParser;
    }

    /// <summary>
    /// Maps each action type to one of the three cached prefab styles. Every type that
    /// SetActionButtons creates has a case here; a type without one gets null, which Instantiate
    /// rejects.
    /// </summary>
    private GameObject GetButtonPrefab(EThingActionType id)
    {
        switch (id)
        {
            case EThingActionType.DRESS: return _defaultGreenButtonPrefab;
            case EThingActionType.DRESS_ADDITIONAL_SLOT: return _defaultButtonPrefab;
            case EThingActionType.TAKE_OFF: return _defaultButtonPrefab;
            case EThingActionType.BUY: return _defaultGreenButtonPrefab;
            case EThingActionType.SELL: return _defaultRedButtonPrefab;
            case EThingActionType.USE: return _defaultButtonPrefab;
            case EThingActionType.REMOVE_FROM_SALE: return _defaultRedButtonPrefab;
            case EThingActionType.CRAFT: return _defaultGreenButtonPrefab;
            case EThingActionType.PASS_IN_TREASURY: return _defaultButtonPrefab;
            case EThingActionType.RETURN_IN_TREASURY: return _defaultButtonPrefab;
            case EThingActionType.LEARN_MAGIC: return _defaultGreenButtonPrefab;
            case EThingActionType.SHOW_MARKET_PROPOSAL_LIST: return _defaultGreenButtonPrefab;
            case EThingActionType.PUT_ON_MARKET: return _defaultButtonPrefab;
            case EThingActionType.GET_FROM_BOX: return _defaultButtonPrefab;
            case EThingActionType.PUT_TO_BOX: return _defaultGreenButtonPrefab;
            default: return null;
        }
    }

    /// <summary>
    /// Instantiates the styled prefab, writes the label into its first child Text, and binds the
    /// click to this action type before attaching it to ActionButtonsParent.
    /// </summary>
    private void CreateActionButton(EThingActionType id, string label)
    {
        var buttonPrefab = GetButtonPrefab(id);
        var button = Instantiate(buttonPrefab).GetComponent<Button>();
        button.GetComponentInChildren<Text>().text = label;
        button.onClick.AddListener(() =>
        {
            FireActionButtonClick(id);
        });
        button.transform.SetParent(ActionButtonsParent, false);

        // Hook that runs after the button is parented and wired, so an override works on the final
        // button.
        PrepareActionButton(id, button);
    }

    protected virtual void PrepareActionButton(EThingActionType actionType, Button actionButton)
    {
    }

    /// <summary>
    /// Adds a button that closes the dialog. It uses the default prefab cached by SetActionButtons,
    /// so call it only after CreateActionPanel has built action buttons; otherwise Instantiate
    /// receives null.
    /// </summary>
    protected void CreateCancelButton()
    {
        var button = Instantiate(_defaultButtonPrefab).GetComponent<Button>();
        button.GetComponentInChildren<Text>().text = ResourceStrings.GetString("dialog.button.cancel");
        button.onClick.AddListener(Close);
        button.transform.SetParent(ActionButtonsParent, false);
    }

    protected override bool IsAutoCloseDialog()
    {
        return true;
    }
}
