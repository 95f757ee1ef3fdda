/*
 * Keeps the combat command buttons (attack, dodges, masteries, spells, used things) in step with
 * server messages and round state. OnInjected resolves the two dialog controllers, subscribes to
 * combat-data events, the phase timer and network listeners, and then wires the views. OnDestroy
 * removes those subscriptions again. Server responses fill the ButtonManager holders and the
 * Spellbook. New rounds and time-unit changes recompute which buttons are enabled. A sub-button
 * click opens the confirmation dialog, and the dialog's callback, OnActionConfirmed, sends the
 * request. The attack button builds its own CombatRequest without a dialog.
 */
using UnityEngine;
using System.Collections;
using Transport.Messages.Responses.Combat;
using Transport.Messages.Requests.Combat;
using System.Collections.Generic;
using Transport.Messages.Responses.Combat.Buttons;
using UnityDI;
using Transport.Messages.Responses.User;
using PBSerializator;
using Transport.Messages.Common.Single;
using Transport.Messages.Common;

public class CommandButtonsController : IDependent, IController
{
	/// <summary>
	/// Resolved in OnInjected; its ActionConfirmedCallback is pointed at OnActionConfirmed, so
	/// every confirmed action returns to this class.
	/// </summary>
	private ConfirmActionDialogController _confirmActionDialogController;
	private SummonPlayerDialogController _summonPlayerDialogController;

	public CommandButtonsController()
	{
	}

	/// <summary>
	/// The container sets these through the public setter, and the private getter keeps reads
	/// inside this class. OnInjected and ViewSetup dereference most of them, so they must be set
	/// before OnInjected runs.
	/// </summary>
	[Dependency("AttackButton")]
	public AttackButton AttackButton
	{
		private get;
		set;
	}

	[Dependency("DodgesButton")]
	public SimpleSectorButtonSelector DodgesButton
	{
		private get;
		set;
	}

	[Dependency("MasteriesButton")]
	public SimpleSectorButtonSelector MasteriesButton
	{
		private get;
		set;
	}

	[Dependency("SpellsButton")]
	public ComplexSectorButtonSelector SpellsButton
	{
		private get;
		set;
	}

	[Dependency("UsedThingsButton")]
	public SimpleSectorButtonSelector UsedThingsButton
	{
		private get;
		set;
	}

	[Dependency("PhaseTimer")]
	public PhaseTimerScript PhaseTimerScript
	{
		private get;
		set;
	}

	[Dependency("EndPhaseButton")]
	public EndPhaseButton EndPhaseButton
	{
		private get;
		set;
	}

	[Dependency]
	public IUserData UserData
	{
		private get;
		set;
	}

	/// <summary>
	/// Assumes UserData.CombatData is non-null here, since its events are subscribed at once. The
	/// confirm callback is assigned before ViewSetup makes the buttons clickable. Every
	/// subscription here has a matching removal in OnDestroy. A listener added without its removal
	/// leaves the NetworkConnection singleton pointing at this controller.
	/// </summary>
	public void OnInjected()
	{
		_confirmActionDialogController = DependencyContainer.ResolveController<ConfirmActionDialogController>();
		_confirmActionDialogController.ActionConfirmedCallback = OnActionConfirmed;
		_summonPlayerDialogController = DependencyContainer.ResolveController<SummonPlayerDialogController>();
		UserData.CombatData.NewRoundEvent += OnNewRound;
		UserData.CombatData.TimeUnitsManager.TimeUnitsChangedEvent += OnTimeUnitsChanged;
		PhaseTimerScript.EndPhaseEvent += OnEndPhase;
		NetworkConnection.Instance.AddMessageListener(314, OnDodgeListResponse);
		NetworkConnection.Instance.AddMessageListener(315, OnActiveAbilityListResponse);
		NetworkConnection.Instance.AddMessageListener(316, OnRefreshSpellbookResponse);
		NetworkConnection.Instance.AddMessageListener(358, OnSpellIconDisableByManaResponse);
		NetworkConnection.Instance.AddMessageListener(347, OnQuickSlotsResponse);
		NetworkConnection.Instance.AddMessageListener(139, OnUseButtonResponse);
		NetworkConnection.Instance.AddMessageListener(231, OnPlayerHauntingResponse);
		NetworkConnection.Instance.AddMessageListener(169, OnInvitationStatusResponse);
		NetworkConnection.Instance.AddMessageListener(415, OnCombatInitializedResponse);
		NetworkConnection.Instance.AddMessageListener(167, OnMercenaryResponse);
		NetworkConnection.Instance.AddMessageListener(29, OnAnimationResponse);
		ViewSetup();
	}

	/// <summary>
	/// CombatData events are detached only while CombatData still exists. The timer and network
	/// listeners are removed in every case.
	/// </summary>
	public void OnDestroy()
	{
		if (UserData.CombatData != null)
		{
			UserData.CombatData.NewRoundEvent -= OnNewRound;
			UserData.CombatData.TimeUnitsManager.TimeUnitsChangedEvent -= OnTimeUnitsChanged;
		}
		PhaseTimerScript.EndPhaseEvent -= OnEndPhase;
		NetworkConnection.Instance.RemoveMessageListener(314, OnDodgeListResponse);
		NetworkConnection.Instance.RemoveMessageListener(315, OnActiveAbilityListResponse);
		NetworkConnection.Instance.RemoveMessageListener(316, OnRefreshSpellbookResponse);
		NetworkConnection.Instance.RemoveMessageListener(358, OnSpellIconDisableByManaResponse);
		NetworkConnection.Instance.RemoveMessageListener(347, OnQuickSlotsResponse);
		NetworkConnection.Instance.RemoveMessageListener(139, OnUseButtonResponse);
		NetworkConnection.Instance.RemoveMessageListener(231, OnPlayerHauntingResponse);
		NetworkConnection.Instance.RemoveMessageListener(169, OnInvitationStatusResponse);
		NetworkConnection.Instance.RemoveMessageListener(415, OnCombatInitializedResponse);
		NetworkConnection.Instance.RemoveMessageListener(167, OnMercenaryResponse);
		NetworkConnection.Instance.RemoveMessageListener(29, OnAnimationResponse);
	}

	/// <summary>
	/// A server notice that the battle phase ended takes the same path as timer expiry
	/// (OnEndPhase). The end-phase button is also disabled.
	/// </summary>
	private void OnAnimationResponse(object response)
	{
		AnimationResponseMessage message = (AnimationResponseMessage)response;
		if (message.EndBattlePhase)
		{
			EndPhaseButton.Disable();
			OnEndPhase();
		}
	}

	/// <summary>
	/// Only the attack and spell buttons depend on time units. Dodge, mastery and quick-slot enable
	/// states are recomputed only on a new round or on combat initialization.
	/// </summary>
	private void UpdateEnableDependendByTimeUnitsCommandButtons(RoundType roundType)
	{
		ChangeAttackButtonEnable(roundType);
		ChangeButtonSpelEnable(roundType);
	}

	/// <summary>
	/// Closes any open sub-menu first, so a list built for the previous round type does not stay on
	/// screen. Then each holder is re-evaluated for the new round type.
	/// </summary>
	private void OnNewRound(RoundType roundType)
	{
		BaseStateButton.CloseDefaultButtonGroup();
		ButtonManager buttonManager = UserData.CombatData.ButtonManager;
		ChangeButtonEnable(DodgesButton, buttonManager.Dodges, roundType);
		ChangeButtonEnable(MasteriesButton, buttonManager.Skills, roundType);
		ChangeButtonEnable(UsedThingsButton, buttonManager.QuickSlots, roundType);
		UpdateEnableDependendByTimeUnitsCommandButtons(roundType);
	}

	private void OnEndPhase()
	{
		BaseStateButton.CloseDefaultButtonGroup();
		AttackButton.Disable();
		DodgesButton.Disable();
		MasteriesButton.Disable();
		SpellsButton.Disable();
		UsedThingsButton.Disable();
	}

	/// <summary>
	/// The three unit values are ignored; the round type currently stored in CombatData decides the
	/// result.
	/// </summary>
	private void OnTimeUnitsChanged(int movementTimeUnits, int actionTimeUnits, int maxTimeUnits)
	{
		UpdateEnableDependendByTimeUnitsCommandButtons(UserData.CombatData.RoundType);
	}

	/// <summary>
	/// The first response initializes the dodge holder with its button type, and later responses
	/// only refresh it. The skill and quick-slot handlers below follow the same
	/// initialize-then-refresh pattern.
	/// </summary>
	private void OnDodgeListResponse(object msg)
	{
		ButtonManager buttonManager = UserData.CombatData.ButtonManager;
		IList<UpdateButtonMessage> messages = ((UpdateButtonsResponseMessage)msg).Buttons;
		if (buttonManager.Dodges.Initialized)
		{
			buttonManager.Dodges.Refresh(messages);
		}
		else
		{
			buttonManager.Dodges.Initialize(messages, EQuickButtonType.DODGE);
		}
	}

	private void OnActiveAbilityListResponse(object msg)
	{
		ButtonManager buttonManager = UserData.CombatData.ButtonManager;
		IList<UpdateButtonMessage> messages = ((UpdateButtonsResponseMessage)msg).Buttons;
		if (buttonManager.Skills.Initialized)
		{
			buttonManager.Skills.Refresh(messages);
		}
		else
		{
			buttonManager.Skills.Initialize(messages, EQuickButtonType.SKILL);
		}
	}

	private void OnQuickSlotsResponse(object msg)
	{
		ButtonManager buttonManager = UserData.CombatData.ButtonManager;
		IList<UpdateButtonMessage> messages = ((UpdateButtonsResponseMessage)msg).Buttons;
		if (buttonManager.QuickSlots.Initialized)
		{
			buttonManager.QuickSlots.Refresh(messages);
		}
		else
		{
			buttonManager.QuickSlots.Initialize(messages, EQuickButtonType.QUICK_SLOT);
		}
	}

	private void OnRefreshSpellbookResponse(object msg)
	{
		IList<RefreshSpellbookResponseItem> items = ((RefreshSpellbookResponseMessage)msg).Items;
		UserData.Spellbook.Refresh(items);
	}

	/// <summary>
	/// Only stores the flag on the spellbook; this handler redraws nothing itself.
	/// </summary>
	private void OnSpellIconDisableByManaResponse(object msg)
	{
		bool flag = ((SingleBoolMessage)msg).Value;
		UserData.Spellbook.NeedDisableSpellsByMana = flag;
	}

	/// <summary>
	/// Hides the whole command button when its holder has no buttons at all, rather than just
	/// disabling it.
	/// </summary>
	private void ChangeButtonVisability<TK, TM, T>(BaseCommandButton button, AbstractQuickButtonStateHolder<TK, TM, T> holder) where TK: IQuickButton
	{
		button.gameObject.SetActive(holder.GetButtonCount() > 0);
	}

	/// <summary>
	/// Visibility uses the holder's total count, while enable state uses the count for the current
	/// round type. A holder whose buttons all belong to combat rounds is therefore visible but
	/// disabled during a walk round. Spells here skip the CanCastSpells gate used in
	/// ChangeButtonSpelEnable.
	/// </summary>
	private void OnCombatInitializedResponse(object msg)
	{
		ButtonManager buttonManager = UserData.CombatData.ButtonManager;
		ChangeButtonVisability(DodgesButton, buttonManager.Dodges);
		ChangeButtonEnable(DodgesButton, buttonManager.Dodges, UserData.CombatData.RoundType);
		ChangeButtonVisability(MasteriesButton, buttonManager.Skills);
		ChangeButtonEnable(MasteriesButton, buttonManager.Skills, UserData.CombatData.RoundType);
		ChangeButtonVisability(UsedThingsButton, buttonManager.QuickSlots);
		ChangeButtonEnable(UsedThingsButton, buttonManager.QuickSlots, UserData.CombatData.RoundType);
		ChangeButtonVisability(SpellsButton, UserData.Spellbook);
		ChangeButtonEnable(SpellsButton, UserData.Spellbook, UserData.CombatData.RoundType);
	}

	/// <summary>
	/// Costs are applied locally only when the response asks for an indicator refresh and belongs
	/// to the current round. Responses for an older round are ignored. A button type other than
	/// dodge, skill or quick slot leaves button null, so nothing changes.
	/// </summary>
	private void OnUseButtonResponse(object msg)
	{
		UseButtonResponseMessage response = (UseButtonResponseMessage)msg;
		if (response.RefreshIndicators && response.RoundNum == UserData.CombatData.RoundNum)
		{
			ICombatData combatData = UserData.CombatData;
			ButtonManager buttonManager = combatData.ButtonManager;
			IQuickButton button = null;
			switch ((EQuickButtonType)response.QuickButtonType)
			{
			case EQuickButtonType.DODGE:
				button = buttonManager.Dodges.GetButton(response.ButtonId);
				break;
			case EQuickButtonType.SKILL:
				button = buttonManager.Skills.GetButton(response.ButtonId);
				break;
			case EQuickButtonType.QUICK_SLOT:
				button = buttonManager.QuickSlots.GetButton(response.ButtonId);
				break;
			}
			if (button != null)
			{
				CharacterIndicators indicators = combatData.MyCharacter.Indicators;
				// Life is passed through unchanged; mana, stamina and expower drop by the button's
				// costs. For example, mana 50 with cost 12 becomes 38.
				combatData.MyCharacter.Indicators.UpdateCurrentValues(indicators.CurrentLife, indicators.CurrentMana - button.ManaCost, indicators.CurrentStamina - button.StaminaCost, indicators.CurrentExpower - button.ExpowerCost);
				button.Activate();
				// Checked after Activate, so the count already reflects whatever Activate did. A
				// quick slot at zero or below is removed from the holder.
				if (button.QuickButtonType == EQuickButtonType.QUICK_SLOT && button.Count <= 0)
				{
					buttonManager.QuickSlots.RemoveButton((QuickButton)button);
				}
			}
		}
	}

	private void OnInvitationStatusResponse(object msg)
	{
		SingleIntMessage status = (SingleIntMessage)msg;
		UserData.CombatData.ButtonManager.QuickSlots.SetSummonState(UserData, (ESummonState)status.Value);
	}

	/// <summary>
	/// The server's success flag overwrites HantingEnabled, which OnActionConfirmed flips locally
	/// when the request is sent.
	/// </summary>
	private void OnPlayerHauntingResponse(object msg)
	{
		BooleanStringMessage response = (BooleanStringMessage)msg;
		UserData.CombatData.ButtonManager.Dodges.HantingEnabled = response.Success;
	}

	/// <summary>
	/// On success, the summon state becomes a pending request. On failure, the server's own message
	/// text is shown as the error.
	/// </summary>
	private void OnMercenaryResponse(object msg)
	{
		BooleanStringMessage response = (BooleanStringMessage)msg;
		if (response.Success)
		{
			UserData.CombatData.ButtonManager.QuickSlots.SetSummonState(UserData, ESummonState.PRESENT_REQUEST);
			AirMessageScript.ShowSuccessNotification("combat.gui.summon.messages.summon_request_sended");
		}
		else
		{
			AirMessageScript.ShowErrorNotification(response.Message);
		}
	}

	/// <summary>
	/// Called by the confirmation dialog with the chosen button and an optional cell. The target is
	/// computed once and then dispatched by button type.
	/// </summary>
	internal void OnActionConfirmed(IQuickButton button, OffsetCoord cellCoord)
	{
		ICombatData combatData = UserData.CombatData;
		int target = TargetTypeExtension.GetTarget(button, combatData);
		int roundNum = combatData.RoundNum;
		switch (button.QuickButtonType)
		{
		case EQuickButtonType.DODGE:
			switch (button.Id)
			{
			// Both ids toggle haunting instead of using a dodge. The request carries the target
			// when haunting is off and 0 when it is on. The local flag flips at once, before
			// OnPlayerHauntingResponse reports the server's result.
			case 99999:
			case 99998:
			{
				DodgesButtonStateHolder dodges = UserData.CombatData.ButtonManager.Dodges;
				NetworkConnection.Instance.SendRequest(new HauntingRequest((!dodges.HantingEnabled) ? target : 0));
				dodges.HantingEnabled = !dodges.HantingEnabled;
				break;
			}
			default:
				NetworkConnection.Instance.SendRequest(new UseDodgeRequest(button.Id, roundNum, target, cellCoord));
				break;
			}
			break;
		// Walk rounds send a standalone cast, and combat rounds wrap the spell in a CombatRequest.
		// Any other round type sends nothing but still reaches CastSpell below.
		case EQuickButtonType.SPELL:
			switch (combatData.RoundType)
			{
			case RoundType.WALK_ROUND:
			{
				CastSpellRequest castSpellRequest = new CastSpellRequest(button.Id, roundNum);
				// A null cell means the spell targets only the player; otherwise the cell is added
				// too.
				if (cellCoord == null)
				{
					castSpellRequest.AddPlayerTarget(target);
				}
				else
				{
					castSpellRequest.AddPlayerAndCellTarget(target, cellCoord);
				}
				NetworkConnection.Instance.SendRequest(castSpellRequest);
				break;
			}
			case RoundType.COMBAT_ROUND:
			{
				CombatRequest combatRequest = new CombatRequest(combatData.RoundNum);
				combatRequest.AddSpell(target, button.Id);
				NetworkConnection.Instance.SendRequest(combatRequest);
				break;
			}
			}
			// Charges time units for the cast. The cast to Spell requires SPELL buttons to be
			// Spell instances.
			combatData.TimeUnitsManager.CastSpell((Spell)button, combatData.RoundType);
			break;
		case EQuickButtonType.SKILL:
			NetworkConnection.Instance.SendRequest(new UseSkillRequest(button.Id, roundNum, target, cellCoord));
			break;
		case EQuickButtonType.QUICK_SLOT:
			switch (button.Id)
			{
			// Id -1 sends an invitation for the id carried in AdditionalParamsForUse, which must
			// unbox as int. Id -2 cancels and resets the summon state locally without waiting for
			// a reply.
			case -1:
			{
				int id = (int)button.AdditionalParamsForUse;
				NetworkConnection.Instance.SendRequest(new MercenaryInvitationRequest(id));
				break;
			}
			case -2:
				NetworkConnection.Instance.SendRequest(new CancelMercenaryInvitationRequest());
				UserData.CombatData.ButtonManager.QuickSlots.SetSummonState(UserData, ESummonState.ENABLE);
				AirMessageScript.ShowSuccessNotification("combat.gui.summon.messages.summon_request_cancel");
				break;
			default:
				NetworkConnection.Instance.SendRequest(new UseQuickSlotRequest(button.Id, roundNum, target, cellCoord));
				break;
			}
			break;
		}
	}

	/// <summary>
	/// Each activate handler closes the open sub-menu before opening the confirmation dialog for
	/// its own holder and the clicked id.
	/// </summary>
	private void ActivateDodgeButtonHandler(int buttonId)
	{
		BaseStateButton.CloseDefaultButtonGroup();
		_confirmActionDialogController.OpenDialog(UserData.CombatData.ButtonManager.Dodges, buttonId);
	}

	private void ActivateAbilityButtonHandler(int buttonId)
	{
		BaseStateButton.CloseDefaultButtonGroup();
		_confirmActionDialogController.OpenDialog(UserData.CombatData.ButtonManager.Skills, buttonId);
	}

	/// <summary>
	/// Id -1 opens the summon dialog instead of the confirmation dialog; other ids are confirmed
	/// normally.
	/// </summary>
	private void ActivateUsedThingsButtonHandler(int buttonId)
	{
		BaseStateButton.CloseDefaultButtonGroup();
		switch (buttonId)
		{
		case -1:
			_summonPlayerDialogController.OpenDialog();
			break;
		default:
			_confirmActionDialogController.OpenDialog(UserData.CombatData.ButtonManager.QuickSlots, buttonId);
			break;
		}
	}

	private void ActivateSpellButtonHandler(int buttonId)
	{
		BaseStateButton.CloseDefaultButtonGroup();
		_confirmActionDialogController.OpenDialog(UserData.Spellbook, buttonId);
	}

	/// <summary>
	/// Sub-button lists are built through delegates, so each opening reads the holder contents and
	/// round type of that moment. Spells get an extra grouping pass.
	/// </summary>
	private void ViewSetup()
	{
		AttackButton.ClickCallback += OnAttackButtonClicked;
		DodgesButton.BuildSubButtonsList = () => CreateSubButtonViews(UserData.CombatData.ButtonManager.Dodges, ActivateDodgeButtonHandler);
		MasteriesButton.BuildSubButtonsList = () => CreateSubButtonViews(UserData.CombatData.ButtonManager.Skills, ActivateAbilityButtonHandler);
		UsedThingsButton.BuildSubButtonsList = () => CreateSubButtonViews(UserData.CombatData.ButtonManager.QuickSlots, ActivateUsedThingsButtonHandler);
		SpellsButton.BuildSubButtonsList = () => CreateSubButtonViews(UserData.Spellbook, ActivateSpellButtonHandler);
		SpellsButton.BuildComplexButtonSelectorViews = SpellsButtonBuildComplexButtonSelectorViewsHandle;
	}

	/// <summary>
	/// A missing weapon counts as range 1. For example, range 1 at distance 2 fails with the
	/// distance cause, while distance 1 passes. Every kick added here aims at the head.
	/// </summary>
	private bool AddKick(CombatRequest request, KickActionType kickActionType, int target, Weapon weapon, int distance, out string cause)
	{
		int num = (weapon == null) ? 1 : weapon.Range;
		if (num < distance)
		{
			cause = "combat.error.invalid.distance";
			return false;
		}
		cause = null;
		request.AddKick(kickActionType, target, TargetBody.Head);
		return true;
	}

	private void ShowActivateError(string cantActivateCause)
	{
		AirMessageScript.ShowErrorNotification(cantActivateCause);
	}

	/// <summary>
	/// Acts only in combat rounds; other round types ignore the click. The right hand is tried
	/// first, and its failure cause wins over the left hand's. Time units are charged per hand as
	/// soon as that hand's kick is added, before sending. If neither hand passes its Can check,
	/// cause stays null and null is passed to ShowActivateError.
	/// </summary>
	private void OnAttackButtonClicked()
	{
		ICombatData combatData = UserData.CombatData;
		if (combatData.RoundType == RoundType.COMBAT_ROUND)
		{
			PlayerCharacter myCharacter = combatData.MyCharacter;
			AbstractCharacter selectedCharacter = combatData.SelectedCharacter;
			if (selectedCharacter == null)
			{
				ShowActivateError("combat.gui.combatbutton.disablecause.target_not_selected");
				AttackButton.CloseMenu();
				return;
			}
			if (selectedCharacter.Team == myCharacter.Team)
			{
				ShowActivateError("combat.gui.combatbutton.disablecause.target_must_be_enemy");
				AttackButton.CloseMenu();
				return;
			}
			if (selectedCharacter.Dead)
			{
				ShowActivateError("combat.gui.combatbutton.disablecause.target_must_be_alive");
				AttackButton.CloseMenu();
				return;
			}
			string cause = null;
			bool leftRes = false;
			bool rightRes = false;
			// Distance in hex steps between the two grid positions, compared against weapon range
			// in AddKick.
			int distance = HexUtils.range(myCharacter.HexGridPosition, selectedCharacter.HexGridPosition);
			TimeUnitsManager timeUnitsManager = combatData.TimeUnitsManager;
			CombatRequest request = new CombatRequest(combatData.RoundNum);
			if (timeUnitsManager.CanRightHandKick(myCharacter.LeftHandWeapon, myCharacter.RightHandWeapon))
			{
				rightRes = AddKick(request, KickActionType.RightHand, selectedCharacter.UserId, myCharacter.RightHandWeapon, distance, out cause);
				if (rightRes)
				{
					timeUnitsManager.RightHandKick(myCharacter.LeftHandWeapon, myCharacter.RightHandWeapon);
				}
			}
			if (timeUnitsManager.CanLeftHandKick(myCharacter.LeftHandWeapon, myCharacter.RightHandWeapon))
			{
				string cause2;
				leftRes = AddKick(request, KickActionType.LeftHand, selectedCharacter.UserId, myCharacter.LeftHandWeapon, distance, out cause2);
				if (leftRes)
				{
					timeUnitsManager.LeftHandKick(myCharacter.LeftHandWeapon, myCharacter.RightHandWeapon);
				}
				else if (cause == null)
				{
					cause = cause2;
				}
			}
			// After sending, the button stays disabled until ChangeAttackButtonEnable runs again
			// on a time-unit change or a new round.
			if (leftRes || rightRes)
			{
				NetworkConnection.Instance.SendRequest(request);
				AttackButton.Disable();
			}
			else
			{
				ShowActivateError(cause);
				AttackButton.CloseMenu();
			}
		}
	}

	/// <summary>
	/// Groups spell views into school groups with ids 1, 2 and 3 by Side. Views with any other side
	/// are dropped, and empty groups are omitted, keeping the order white, black, astral. The cast
	/// to SpellSubButtonView holds because CreateSubButtonView builds that type for every Spell.
	/// </summary>
	private IList<SubButtonView> SpellsButtonBuildComplexButtonSelectorViewsHandle(IList<SubButtonView> views)
	{
		IList<SubButtonView> list = new List<SubButtonView>();
		ComplexSubButtonView complexSubButtonView = new ComplexSubButtonView(1, AtlasUtils.GetSpellSideSprite(ESpellSide.SPELL_SCHOOL_WHITE));
		ComplexSubButtonView complexSubButtonView2 = new ComplexSubButtonView(2, AtlasUtils.GetSpellSideSprite(ESpellSide.SPELL_SCHOOL_BLACK));
		ComplexSubButtonView complexSubButtonView3 = new ComplexSubButtonView(3, AtlasUtils.GetSpellSideSprite(ESpellSide.SPELL_SCHOOL_ASTRAL));
		foreach (SubButtonView view in views)
		{
			ESpellSide eSpellSide = (ESpellSide)((SpellSubButtonView)view).Side;
			switch (eSpellSide)
			{
			case ESpellSide.SPELL_SCHOOL_WHITE:
				complexSubButtonView.Add(view);
				break;
			case ESpellSide.SPELL_SCHOOL_BLACK:
				complexSubButtonView2.Add(view);
				break;
			case ESpellSide.SPELL_SCHOOL_ASTRAL:
				complexSubButtonView3.Add(view);
				break;
			}
		}
		if (complexSubButtonView.SubButtons.Count > 0)
		{
			list.Add(complexSubButtonView);
		}
		if (complexSubButtonView2.SubButtons.Count > 0)
		{
			list.Add(complexSubButtonView2);
		}
		if (complexSubButtonView3.SubButtons.Count > 0)
		{
			list.Add(complexSubButtonView3);
		}
		return list;
	}

	/// <summary>
	/// A timer of -1 means no cooldown fill. When the button cannot activate and Recharge is
	/// non-zero, the timer is Turn/Recharge; for example, Turn 1 with Recharge 4 gives 0.25. The
	/// non-zero check prevents division by zero.
	/// </summary>
	private SubButtonView CreateSubButtonView<TK, TM, T>(IQuickButtonStateHolder<TK, TM, T> holder, TK button, SubMenuButtonClickCallback clickCallback) where TK: IQuickButton
	{
		Sprite buttonSprite = AtlasUtils.GetQuickButtonSprite(button);
		float timer = -1f;
		if (!button.CanActivate && button.Recharge != 0)
		{
			timer = (float)button.Turn / (float)button.Recharge;
		}
		SubButtonView subButtonView;
		if (button is Spell)
		{
			SpellSubButtonView spellSubButtonView = new SpellSubButtonView(button.Id, buttonSprite, timer, button.Count);
			spellSubButtonView.Side = (button as Spell).Side;
			subButtonView = spellSubButtonView;
		}
		else
		{
			subButtonView = new SubButtonView(button.Id, buttonSprite, timer, button.Count);
		}
		subButtonView.ClickCallback += clickCallback;
		return subButtonView;
	}

	/// <summary>
	/// Lists only the buttons valid for the current round type, in the holder's order.
	/// </summary>
	private IList<SubButtonView> CreateSubButtonViews<TK, TM, T>(IQuickButtonStateHolder<TK, TM, T> holder, SubMenuButtonClickCallback clickCallback) where TK: IQuickButton
	{
		IList<SubButtonView> list = new List<SubButtonView>();
		RoundType roundType = UserData.CombatData.RoundType;
		IList<TK> buttonsByRoundType = holder.GetButtonsByRoundType(roundType);
		foreach (TK item in buttonsByRoundType)
		{
			list.Add(CreateSubButtonView(holder, item, clickCallback));
		}
		return list;
	}

	/// <summary>
	/// Enable and Disable are called only when the state actually changes. The view is updated for
	/// the round type every time.
	/// </summary>
	private void ChangeButtonEnable<TK, TM, T>(BaseCommandButton button, IQuickButtonStateHolder<TK, TM, T> stateHolder, RoundType roundType) where TK: IQuickButton
	{
		bool flag = stateHolder.GetButtonsByRoundType(roundType).Count > 0;
		if (flag)
		{
			if (button.Disabled)
			{
				button.Enable();
			}
		}
		else if (!button.Disabled)
		{
			button.Disable();
		}
		button.ChangeButtonViewByRoundType(roundType);
	}

	/// <summary>
	/// Enabled only when a character exists, the round is a combat round, and at least one hand can
	/// kick.
	/// </summary>
	private void ChangeAttackButtonEnable(RoundType roundType)
	{
		TimeUnitsManager timeUnitsManager = UserData.CombatData.TimeUnitsManager;
		PlayerCharacter myCharacter = UserData.CombatData.MyCharacter;
		bool flag = myCharacter != null && roundType == RoundType.COMBAT_ROUND && (timeUnitsManager.CanLeftHandKick(myCharacter.LeftHandWeapon, myCharacter.RightHandWeapon) || timeUnitsManager.CanRightHandKick(myCharacter.LeftHandWeapon, myCharacter.RightHandWeapon));
		if (flag)
		{
			AttackButton.Enable();
		}
		else
		{
			AttackButton.Disable();
		}
	}

	/// <summary>
	/// The spellbook must first pass the time-unit validation. On success, the per-round count
	/// check still decides the result.
	/// </summary>
	private void ChangeButtonSpelEnable(RoundType roundType)
	{
		EQuickButtonValidationResult eQuickButtonValidationResult = UserData.CombatData.TimeUnitsManager.CanCastSpells(UserData.Spellbook, roundType);
		if (eQuickButtonValidationResult == EQuickButtonValidationResult.Success)
		{
			ChangeButtonEnable(SpellsButton, UserData.Spellbook, roundType);
		}
		else
		{
			SpellsButton.Disable();
		}
	}
}
