/*
 * Runs the confirmation step for a combat quick button. OpenDialog stores the holder's validator
 * and the chosen button, hides the combat interface, fills the dialog with the parameters it
 * already knows, subscribes to phase end, character selection, hex clicks and two server
 * responses, and asks the server for an effect description. While the dialog is open, selections
 * and hex clicks revalidate it, and the description reply adds duration, protections and
 * parameterized text. Confirming validates again: success calls ActionConfirmedCallback and
 * closes, and a lack of expower offers a purchase. Close undoes every view change and clears the
 * state, and it also runs on cancel or at phase end.
 */
using System;
using Transport.Messages.Common.User.Wear;
using Transport.Messages.Responses.Chat;
using Transport.Messages.Responses.Combat;
using Transport.Messages.Responses.Combat.Buttons;
using Transport.Messages.Responses.User;
using Transport.Messages.Responses.User.Inventory;
using UnityDI;
using UnityEngine;

public class ConfirmActionDialogController : IController, IDependent
{
	[Dependency("ConfirmActionDialog")]
	public ConfirmActionDialog ConfirmActionDialog {private get; set;}

	[Dependency("ConfirmActionDialogCancelButton")]
	public ButtonClickCallback CancelButton {private get; set;}

	[Dependency("ConfirmActionDialogConfirmButton")]
	public ButtonClickCallback ConfirmButton { private get; set; }

	[Dependency]
	public CombatInterfaceView CombatInterfaceView {private get; set;}

	[Dependency("EndPhaseButton")]
	public EndPhaseButton EndPhaseButton { private get; set; }

	[Dependency]
	public IUserData UserData {private get; set;}

	[Dependency("PhaseTimer")]
	public PhaseTimerScript PhaseTimerScript { private get; set; }

	/// <summary>
	/// Called with the button and the clicked cell, which is null for actions without a cell
	/// target, and only after validation succeeds and before Close clears both.
	/// </summary>
	public ActionConfirmed ActionConfirmedCallback { get; set; }

	public bool Opened
	{
		get { return _opened; }
	}

	private IQuickButtonUsageValidator _validator;
	private IQuickButton _button;
	/// <summary>
	/// Id returned by CombatData.SetSelection for the highlighted hex; null when no hex is
	/// highlighted.
	/// </summary>
	private int? _cellSelection;
	/// <summary>
	/// Last clicked hex, passed to every validation and to the confirm callback.
	/// </summary>
	private OffsetCoord _coords;
	private bool _opened;

	public void OnInjected()
	{
		CancelButton.OnButtonClick = OnCancelButtonClick;
		ConfirmButton.OnButtonClick = OnConfirmButtonClick;
	}

	public void OnDestroy()
	{
		RemoveEvents();
	}

	public void OpenDialog<TK, TM, T>(IQuickButtonStateHolder<TK, TM, T> stateHolder, int buttonId)
		where TK : IQuickButton
	{
		_validator = stateHolder.Validator;
		_button = stateHolder.GetButton(buttonId);
		// OpenViewSetup registers the description-response listener and sets _opened, so it must
		// run before the request is sent or the reply would be dropped.
		OpenViewSetup();
		SendRefreshDialogRequest();
	}

    private void SendRefreshDialogRequest()
    {
        // Dodge buttons with ids 99999 or 99998 and quick slots with ids -1 or -2 get no
        // description request; every other button sends its type, id and current target.
        if (_button.QuickButtonType == EQuickButtonType.DODGE)
        {
            if (_button.Id == 99999 || _button.Id == 99998)
            {
                return;
            }
        }

        if (_button.QuickButtonType == EQuickButtonType.QUICK_SLOT)
        {
            if (_button.Id == -1 || _button.Id == -2)
            {
                return;
            }
        }

        NetworkConnection.Instance.SendRequest(new GetActionEffectDescriptionRequest(_button.QuickButtonType, _button.Id, _button.GetTarget(UserData.CombatData)));
    }

	private void SetupEvents()
	{
		PhaseTimerScript.EndPhaseEvent += OnEndPhase;
		UserData.CombatData.CharacterSelectionEvent += OnCharacterSelection;
		NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.GET_ACTION_EFFECT_DESCRIPTION_RESPONSE, OnGetActionEffectDescriptionResponse);
		NetworkConnection.Instance.AddAfterMessageListener((int)ResponseConsts.BUY_EXPOWER_RESPONSE, OnBuyExpowerResponse);

		// The hex listener is added only for cell-target actions, but RemoveEvents removes it
		// unconditionally.
		if (_button.IsActionHasCellTarget())
		{
			CombatLocationView.AddHexClickListener(OnHexClick);
		}
	}

	/// <summary>
	/// Runs from both Close and OnDestroy, so it must cope with handlers that were never added;
	/// CombatData is checked for null before it is used.
	/// </summary>
	private void RemoveEvents()
	{
		PhaseTimerScript.EndPhaseEvent -= OnEndPhase;
		if (UserData.CombatData != null)
		{
			UserData.CombatData.CharacterSelectionEvent -= OnCharacterSelection;
        }
		CombatLocationView.RemoveHexClickListener(OnHexClick);
		NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.GET_ACTION_EFFECT_DESCRIPTION_RESPONSE, OnGetActionEffectDescriptionResponse);
		NetworkConnection.Instance.RemoveAfterMessageListener((int)ResponseConsts.BUY_EXPOWER_RESPONSE, OnBuyExpowerResponse);
	}

	private void OpenViewSetup()
	{
		CombatInterfaceView.Visible = false;
		BaseLocationView.HideLeftMenu();
		EndPhaseButton.gameObject.SetActive(false);

		Sprite sprite = AtlasUtils.GetQuickButtonSprite(_button);
		ConfirmActionDialog.OpenDialog(_button.Name, sprite);
		SetupEvents();
		SetKnownActionParameters();

		// A parameterized description is filled in later from the server reply; a plain one is
		// shown at once.
		if (!_button.ParameterizedDescription)
		{
            ConfirmActionDialog.SetActionDescription(_button.Description);
		}

		UserData.CombatData.ClearActionSelection();
		// _opened must be set before ValidateButton, which does nothing while the dialog is
		// closed.
		_opened = true;

		ValidateButton();
	}

	private void ClearCellSelection()
	{
		if (_cellSelection != null)
		{
			// The null check above means the fallback 0 is never used.
			UserData.CombatData.ClearSelection(_cellSelection ?? 0);
			_cellSelection = null;
		}
	}

	private void Close()
	{
		RemoveEvents();
		ConfirmActionDialog.Close();
		ClearCellSelection();
		// Restores the walk and combat selections that ClearActionSelection removed on open.
		UserData.CombatData.MakeWalkSelection();
		UserData.CombatData.MakeCombatSelection();
		CombatInterfaceView.Visible = true;
		BaseLocationView.ShowLeftMenu();
		EndPhaseButton.gameObject.SetActive(true);
		
		_validator = null;
		// Clears the use parameter on the button, such as the summon target set by
		// SummonPlayerDialogController, so it does not carry over to the next use.
		_button.AdditionalParamsForUse = null;
		_button = null;
		_coords = null;
		_opened = false;
	}

	private void OnEndPhase()
	{
		if (_opened)
		{
			Close();
		}
	}

	private void OnCancelButtonClick(IButtonView view)
	{
		Close();
	}

	/// <summary>
	/// On success, Close runs and then the else branch calls ValidateButton, which returns at once
	/// because _opened is now false. Other failures only refresh the hint.
	/// </summary>
	private void OnConfirmButtonClick(IButtonView view)
	{
		if (_button != null)
		{
			EQuickButtonValidationResult result = _validator.Validate(UserData, _button, _coords);
			if (result == EQuickButtonValidationResult.Success)
			{
				if (ActionConfirmedCallback != null)
				{
					ActionConfirmedCallback(_button, _coords);
				}
				Close();
			}
            if (result == EQuickButtonValidationResult.NotEnoughExpower)
            {
                DialogFactory.ShowPriceConfirmMessageBox("messages.confirmsprice.buyexpowerincombat.caption",
                                                        null,
                                                        OnConfirmBuyExpowerPressed,
                                                        EPriceKey.ExpowerMax,
                                                        "messages.confirmsprice.buyexpowerincombat.buyexpower");
            }
            else
            {
                ValidateButton();
            }
        }
		else
		{
			Close();
		}
	}

    /// <summary>
    /// Ignored if the dialog closed while the message box was up. OK sends the purchase and shows a
    /// pending hint, and the real revalidation waits for OnBuyExpowerResponse; any other result
    /// closes the dialog.
    /// </summary>
    private void OnConfirmBuyExpowerPressed(EMessageBoxResult result)
    {
        if (_opened)
        {
            if (result == EMessageBoxResult.MB_OK)
            {
                NetworkConnection.Instance.SendRequest(new BuyExpowerInCombatRequest());
                ConfirmActionDialog.UpdateValidationHint(_button, EQuickButtonValidationResult.BuyExpowerRequest);
            }
            else
            {
                Close();
            }
        }
    }

    private void SetKnownActionParameters()
    {
        // A spell shows its mana cost and its probability with a percent sign (for example 75
        // becomes "75%"). Skills and dodges show expower and stamina only when positive, plus
        // recharge. Quick slots show only recharge, and other types show nothing.
        switch (_button.QuickButtonType)
        {
            case EQuickButtonType.SPELL:
                Spell spell = (Spell) _button;
                ConfirmActionDialog.SetConfirmDialogParam(EActionParamIconType.MANA_COST, spell.ManaCost.ToString());
                ConfirmActionDialog.SetConfirmDialogParam(EActionParamIconType.PROBABILITY, spell.Probability + "%");
                break;
            case EQuickButtonType.SKILL:
            case EQuickButtonType.DODGE:
                    if (_button.ExpowerCost > 0)
                    {
                        ConfirmActionDialog.SetConfirmDialogParam(EActionParamIconType.EXPOWER_COST, _button.ExpowerCost.ToString());
                    }

                    if (_button.StaminaCost > 0)
                    {
                        ConfirmActionDialog.SetConfirmDialogParam(EActionParamIconType.STAMINA_COST, _button.StaminaCost.ToString());
                    }
                    SetRechargeActionParameter();
                break;
            case EQuickButtonType.QUICK_SLOT:
                    SetRechargeActionParameter();
                break;
        }
    }

    private void SetRechargeActionParameter()
    {
        string s = DynamicHintHelper.RechargeToString(_button.Recharge);
        // A null recharge string means there is no recharge parameter to show.
        if (s != null)
        {
            ConfirmActionDialog.SetConfirmDialogParam(EActionParamIconType.RECHARGE, s);
        }
    }

	private void OnGetActionEffectDescriptionResponse(object msg)
	{
		if (_opened && _button != null)
		{
			GetActionEffectDescriptionResponseMessage message = (GetActionEffectDescriptionResponseMessage)msg;
			// Accepts the reply only when the type, id and current target all match the open
			// button, so replies for an earlier target are ignored after a selection change.
			if ((int)_button.QuickButtonType == message.ButtonType && _button.Id == message.ButtonId)
			{
				int target = _button.GetTarget(UserData.CombatData);
				if (target == message.TargetId)
				{
					string duration = DynamicHintHelper.DurationToString(message.ActionEffectMessage.Duration);
					if (duration != null)
					{
                        ConfirmActionDialog.SetConfirmDialogParam(EActionParamIconType.DURATION, duration);
					}
					if (message.TargetWhiteMagicProtection != null)
					{
                        ConfirmActionDialog.SetConfirmDialogParam(EActionParamIconType.WHITE_MAGIC_PROTECTION, message.TargetWhiteMagicProtection.ToString());
					}
					else
					{
                        // Removing a missing protection keeps a value shown for a previous target
                        // from staying visible.
                        ConfirmActionDialog.RemoveConfirmDialogParam(EActionParamIconType.WHITE_MAGIC_PROTECTION);
					}
					if (message.TargetBlackMagicProtection != null)
					{
                        ConfirmActionDialog.SetConfirmDialogParam(EActionParamIconType.BLACK_MAGIC_PROTECTION, message.TargetBlackMagicProtection.ToString());
					}
					else
					{
                        ConfirmActionDialog.RemoveConfirmDialogParam(EActionParamIconType.BLACK_MAGIC_PROTECTION);
					}
					if (message.TargetAstralMagicProtection != null)
					{
                        ConfirmActionDialog.SetConfirmDialogParam(EActionParamIconType.ASTRAL_MAGIC_PROTECTION, message.TargetAstralMagicProtection.ToString());
					}
					else
					{
                        ConfirmActionDialog.RemoveConfirmDialogParam(EActionParamIconType.ASTRAL_MAGIC_PROTECTION);
					}

					if (_button.ParameterizedDescription)
					{
                        string actionParamDescription = DynamicHintHelper.PrepareActionDescription(_button.Description,message.ActionEffectMessage);
                        ConfirmActionDialog.SetActionDescription(actionParamDescription);
					}
				}
			}
		}
	}

	/// <summary>
	/// The target depends on the current selection, so a change revalidates the button and asks for
	/// a fresh description.
	/// </summary>
	private void OnCharacterSelection(AbstractCharacter character)
	{
		if (_opened)
		{
			ValidateButton();
			SendRefreshDialogRequest();
		}
	}

	private void ValidateButton()
	{
		if (_opened)
		{
			EQuickButtonValidationResult result = _validator.Validate(UserData, _button, _coords);
			ConfirmActionDialog.UpdateValidationHint(_button, result);
		}
	}

	private void OnHexClick(OffsetCoord coord)
	{
		// Clicking the highlighted hex again keeps it. A different hex replaces the old highlight
		// with a green one, and validation runs in both cases.
		if (_coords == null || !_coords.Equals(coord))
		{
			ClearCellSelection();
			_coords = coord;
			_cellSelection = UserData.CombatData.SetSelection(coord, 0, Color.green, false, true);
		}
		ValidateButton();
	}

    /// <summary>
    /// Registered as an after-listener. A positive Value revalidates with the new expower, while
    /// zero or less closes the dialog.
    /// </summary>
    private void OnBuyExpowerResponse(object msg)
    {
        if (_opened)
        {
            BuyExpowerResponseMessage message = (BuyExpowerResponseMessage)msg;
            if (message.Value > 0)
            {
                ValidateButton();
            }
            else
            {
                Close();
            }
        }
    }
}
