/*
 * Drives the combat command buttons (attack, dodges, masteries, spells, used things and the
 * end-phase button) from server messages and local combat events. OnInjected resolves two dialog
 * controllers, subscribes to round, time-unit and phase-timer events, registers network listeners
 * and wires the button callbacks in ViewSetup; OnDestroy removes the same subscriptions. Server
 * list responses fill the ButtonManager holders and the Spellbook. New rounds and time-unit
 * changes then recompute which buttons are enabled. Picking a sub-button opens a confirm dialog
 * whose callback, OnActionConfirmed, builds and sends the matching request, while the attack
 * button builds its CombatRequest directly after checking the target and each hand's weapon range.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

using Transport.Messages.Common.Single;
using Transport.Messages.Common;
using Transport.Messages.Requests.Combat;
using Transport.Messages.Responses.Combat.Buttons;
using Transport.Messages.Responses.User;
using UnityDI;

/// <summary>
/// Every Dependency-marked property must be set before OnInjected runs, because OnInjected and
/// ViewSetup dereference them at once.
/// </summary>
public class CombatButtonsController : IController, IDependent
{
    /// <summary>
    /// Its ActionConfirmedCallback is pointed at OnActionConfirmed, so every confirmed sub-button
    /// action comes back into this controller.
    /// </summary>
    private ConfirmActionDialogController _confirmActionDialogController;
    /// <summary>
    /// Opened only for the used-things sub-button with id -1; all other sub-buttons go through the
    /// confirm dialog.
    /// </summary>
    private SummonPlayerDialogController _summonPlayerDialogController;

    public CombatButtonsController()
    {
    }

    #region Dependencies

    /// <summary>
    /// The injected properties can be set from outside but read only inside this class; the string
    /// key selects which scene object is injected.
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

    /// <summary>
    /// Most handlers read UserData.CombatData again on every call instead of caching it, so they
    /// see the combat data that is current at that moment.
    /// </summary>
    [Dependency]
    public IUserData UserData
    {
        private get;
        set;
    }

    #endregion

    #region Interface implementation

    public void OnInjected()
    {
        // The callback is assigned here, before ViewSetup wires any button, so the dialog can
        // never be confirmed while the callback is unset.
        _confirmActionDialogController = DependencyContainer.ResolveController<ConfirmActionDialogController>();
        _confirmActionDialogController.ActionConfirmedCallback = OnActionConfirmed;
        _summonPlayerDialogController = DependencyContainer.ResolveController<SummonPlayerDialogController>();

        UserData.CombatData.NewRoundEvent += OnNewRound;
        UserData.CombatData.TimeUnitsManager.TimeUnitsChangedEvent += OnTimeUnitsChanged;
        PhaseTimerScript.EndPhaseEvent += OnEndPhase;

        // Each listener id added here has a matching RemoveMessageListener in OnDestroy; a new
        // listener needs both lines, or the handler keeps firing after this controller is gone.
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

        // Runs last. Its lambdas read the button holders only when a selector asks for its list,
        // so the holders may still be empty at this point.
        ViewSetup();
    }

    public void OnDestroy()
    {
        // Only the CombatData events are guarded by a null check; the timer and network listeners
        // are removed unconditionally.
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
    /// When the server reports that the battle phase has ended, the end-phase button is disabled
    /// and the same shutdown runs as when the phase timer expires.
    /// </summary>
    private void OnAnimationResponse(object response)
    {
        Transport.Messages.Responses.Combat.AnimationResponseMessage message = (Transport.Messages.Responses.Combat.AnimationResponseMessage) response;
        if (message.EndBattlePhase)
        {
            EndPhaseButton.Disable();
            OnEndPhase();
        }
    }
    #endregion
    #region Event's hanlers

    /// <summary>
    /// Only the attack and spells buttons depend on time units; dodges, masteries and used things
    /// depend on the round type alone.
    /// </summary>
    private void UpdateEnableDependendByTimeUnitsCommandButtons(RoundType roundType)
    {
        ChangeAttackButtonEnable(roundType);
        ChangeButtonSpelEnable(roundType);
    }

    /// <summary>
    /// Called with the new round type. Each holder is checked for buttons usable in that round, and
    /// the time-unit-dependent buttons are recomputed last.
    /// </summary>
    private void OnNewRound(RoundType roundType)
    {
        // Every handler that changes the button state or opens a dialog first calls this.
        BaseStateButton.CloseDefaultButtonGroup();
        ButtonManager buttonManager = UserData.CombatData.ButtonManager;
        ChangeButtonEnable(DodgesButton, buttonManager.Dodges, roundType);
        ChangeButtonEnable(MasteriesButton, buttonManager.Skills, roundType);
        ChangeButtonEnable(UsedThingsButton, buttonManager.QuickSlots, roundType);
        UpdateEnableDependendByTimeUnitsCommandButtons(roundType);
    }

    /// <summary>
    /// Disables the five action buttons but not EndPhaseButton. They are turned back on only by a
    /// later OnNewRound or time-unit recomputation.
    /// </summary>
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
    /// The three counts are ignored; the round type is read from CombatData and the enable rules
    /// re-evaluate the time units themselves.
    /// </summary>
    private void OnTimeUnitsChanged(int movementTimeUnits, int actionTimeUnits, int maxTimeUnits)
    {
        UpdateEnableDependendByTimeUnitsCommandButtons(UserData.CombatData.RoundType);
    }

    #endregion
    #region Network callbacks

    /// <summary>
    /// The first response for a holder calls Initialize with the button type, and every later one
    /// calls Refresh. The two handlers below follow the same pattern for skills and quick slots.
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
        IList<Transport.Messages.Responses.Combat.Buttons.UpdateButtonMessage> messages = ((UpdateButtonsResponseMessage)msg).Buttons;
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
        IList<Transport.Messages.Responses.Combat.Buttons.UpdateButtonMessage> messages = ((UpdateButtonsResponseMessage) msg).Buttons;
        if (buttonManager.QuickSlots.Initialized)
        {
            buttonManager.QuickSlots.Refresh(messages);
        }
        else
        {
            buttonManager.QuickSlots.Initialize(messages, EQuickButtonType.QUICK_SLOT);
        }

    }

    /// <summary>
    /// Replaces the spellbook contents with the server's items; button enablement is not recomputed
    /// here.
    /// </summary>
    private void OnRefreshSpellbookResponse(object msg)
    {
        IList<RefreshSpellbookResponseItem> list = ((RefreshSpellbookResponseMessage)msg).Items;
        UserData.Spellbook.Refresh(list);
    }

    /// <summary>
    /// Only stores the server's flag on the Spellbook; whatever reads it picks it up later.
    /// </summary>
    private void OnSpellIconDisableByManaResponse(object msg)
    {
        bool needDisableSpellsByMana = ((SingleBoolMessage)msg).Value;
        UserData.Spellbook.NeedDisableSpellsByMana = needDisableSpellsByMana;
    }

    /// <summary>
    /// Hides the whole button GameObject when its holder has no buttons, e.g. 0 dodges means the
    /// dodges button is not shown at all. The type parameters only let any holder type be passed
    /// in.
    /// </summary>
    private void ChangeButtonVisability<TK, TM, T>(BaseCommandButton button, AbstractQuickButtonStateHolder<TK, TM, T> holder) where TK : IQuickButton
    {        
        button.gameObject.SetActive(holder.GetButtonCount() > 0);
    }

    /// <summary>
    /// Visibility is set only here. The other handlers just enable or disable buttons, so a button
    /// hidden at combat start stays hidden.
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
    /// Ignores responses for an earlier round and responses that do not ask for indicator refresh.
    /// A spell type matches no case, so the button stays null and nothing happens.
    /// </summary>
    private void OnUseButtonResponse(object msg)
    {
        UseButtonResponseMessage message = (UseButtonResponseMessage) msg;
        if (message.RefreshIndicators && message.RoundNum == UserData.CombatData.RoundNum)
        {
            ICombatData combatData = UserData.CombatData;
            ButtonManager buttonManager = combatData.ButtonManager;
            IQuickButton button = null;
            EQuickButtonType type = (EQuickButtonType)message.QuickButtonType;
            switch (type)
            {
                case EQuickButtonType.DODGE:
                    button = buttonManager.Dodges.GetButton(message.ButtonId);
                    break;
                case EQuickButtonType.SKILL:
                    button = buttonManager.Skills.GetButton(message.ButtonId);
                    break;
                case EQuickButtonType.QUICK_SLOT:
                    button = buttonManager.QuickSlots.GetButton(message.ButtonId);
                    break;
            }
            if (button != null)
            {
                AbstractCharacter myCharacter = combatData.MyCharacter;
                CharacterIndicators ci = myCharacter.Indicators;
                // Deducts the button's costs locally and leaves life unchanged, e.g. mana 50 with
                // ManaCost 10 becomes 40.
                myCharacter.Indicators.UpdateCurrentValues(ci.CurrentLife, ci.CurrentMana - button.ManaCost, ci.CurrentStamina - button.StaminaCost, ci.CurrentExpower - button.ExpowerCost);
                button.Activate();
                // Checked after Activate. A quick slot whose Count has reached 0 or below is
                // removed from its holder so it no longer appears in the list.
                if (button.QuickButtonType == EQuickButtonType.QUICK_SLOT && button.Count <= 0)
                {
                    buttonManager.QuickSlots.RemoveButton((QuickButton)button);
                }
            }
        }
    }

    /// <summary>
    /// The server's integer is cast directly to ESummonState and passed to the quick slots holder
    /// together with UserData.
    /// </summary>
    private void OnInvitationStatusResponse(object msg)
    {
        SingleIntMessage message = (SingleIntMessage)msg;
        UserData.CombatData.ButtonManager.QuickSlots.SetSummonState(UserData, (ESummonState)message.Value);
    }

    /// <summary>
    /// Stores the server's Success as the current HantingEnabled state, replacing the value
    /// OnActionConfirmed set optimistically.
    /// </summary>
    private void OnPlayerHauntingResponse(object msg)
    {
        BooleanStringMessage message = (BooleanStringMessage)msg;
        UserData.CombatData.ButtonManager.Dodges.HantingEnabled = message.Success;
    }

    /// <summary>
    /// On success the quick slots switch to PRESENT_REQUEST and a success notification is shown; on
    /// failure the server's message text is shown as the error.
    /// </summary>
    private void OnMercenaryResponse(object msg)
    {
        BooleanStringMessage message = (BooleanStringMessage)msg;
        if (message.Success)
        {
            UserData.CombatData.ButtonManager.QuickSlots.SetSummonState(UserData, ESummonState.PRESENT_REQUEST);
// ReSharper disable once CSharpWarnings::CS0618
            AirMessageScript.ShowSuccessNotification("combat.gui.summon.messages.summon_request_sended");
        }
        else
        {
// ReSharper disable once CSharpWarnings::CS0618
            AirMessageScript.ShowErrorNotification(message.Message);
        }
    }

    #endregion

    #region Controller actions
    /// <summary>
    /// Receives the confirmed button and an optional cell; cellCoord may be null. The target id
    /// comes from the button itself via GetTarget.
    /// </summary>
    internal void OnActionConfirmed(IQuickButton button, OffsetCoord cellCoord)
    {
        ICombatData combatData = UserData.CombatData;
        int target = button.GetTarget(combatData);
        int roundNum = combatData.RoundNum;

        switch (button.QuickButtonType)
        {
            case EQuickButtonType.DODGE:
                switch (button.Id)
                {
                    // Dodge ids 99998 and 99999 toggle HantingEnabled: 0 is sent when it is
                    // currently on, otherwise the target. The flag is then flipped locally without
                    // waiting for the server.
                    case 99998:
                    case 99999:
                        DodgesButtonStateHolder stateHolder = UserData.CombatData.ButtonManager.Dodges;
                        NetworkConnection.Instance.SendRequest(
                            new HauntingRequest(stateHolder.HantingEnabled ? 0 : target));
                        stateHolder.HantingEnabled = !stateHolder.HantingEnabled;
                        break;
                    default:
                        NetworkConnection.Instance.SendRequest(new UseDodgeRequest(button.Id, roundNum, target, cellCoord));
                        break;
                }
                break;
            case EQuickButtonType.SPELL:
                // In a walk round the spell is sent as a CastSpellRequest. In a combat round it is
                // wrapped in a CombatRequest. Any other round type sends nothing.
                switch (combatData.RoundType)
                {
                    case RoundType.WALK_ROUND:
                        CastSpellRequest walkRequest = new CastSpellRequest(button.Id, roundNum);

                        // With no cell only the player target is added; with a cell both are sent
                        // together.
                        if (cellCoord == null)
                        {
                            walkRequest.AddPlayerTarget(target);
                        }
                        else
                        {
                            walkRequest.AddPlayerAndCellTarget(target, cellCoord);
                        }
                        NetworkConnection.Instance.SendRequest(walkRequest);
                        break;
                    case RoundType.COMBAT_ROUND:
                        CombatRequest combatRequest = new CombatRequest(combatData.RoundNum);
                        combatRequest.AddSpell(target, button.Id);
                        NetworkConnection.Instance.SendRequest(combatRequest);
                        break;
                }
                // Time units are charged for every confirmed spell after the switch, whatever the
                // round type. This relies on every SPELL button being a Spell instance.
                combatData.TimeUnitsManager.CastSpell((Spell)button, combatData.RoundType);
                break;
            case EQuickButtonType.SKILL:
                NetworkConnection.Instance.SendRequest(new UseSkillRequest(button.Id, roundNum, target, cellCoord));
                break;
            case EQuickButtonType.QUICK_SLOT:
                switch (button.Id)
                {
                    // Quick slot -1 reads its target id from AdditionalParamsForUse, which must
                    // hold a boxed int or the cast throws.
                    case -1:
                        // ReSharper disable once RedundantCast
                        int target2 = (int)button.AdditionalParamsForUse;
                        NetworkConnection.Instance.SendRequest(new MercenaryInvitationRequest(target2));
                        break;
                    // Quick slot -2 cancels the invitation and resets the summon state to ENABLE
                    // locally, without waiting for a reply.
                    case -2:
                        NetworkConnection.Instance.SendRequest(new CancelMercenaryInvitationRequest());
                        UserData.CombatData.ButtonManager.QuickSlots.SetSummonState(UserData, ESummonState.ENABLE);
// ReSharper disable once CSharpWarnings::CS0618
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
    /// The four Activate handlers are the click callbacks given to the sub-button views; each opens
    /// the confirm dialog on its own holder with the clicked id.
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
    /// Id -1 opens the summon dialog instead of the confirm dialog; every other id is confirmed
    /// like the other holders.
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
    /// The attack button gets a direct click handler. The selectors get lambdas that rebuild their
    /// sub-button list on demand using the round type current at that time.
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
    /// A missing weapon counts as range 1. Example: range 2 against distance 3 fails with the
    /// distance cause, while distance 2 adds the kick. Kicks always aim at TargetBody.Head.
    /// </summary>
    private bool AddKick(CombatRequest request, KickActionType kickActionType, int target, Weapon weapon, int distance, out string cause)
    {
        int weaponRange = weapon != null ? weapon.Range : 1;
        if (weaponRange < distance)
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
// ReSharper disable once CSharpWarnings::CS0618
        AirMessageScript.ShowErrorNotification(cantActivateCause);
    }

    /// <summary>
    /// Does nothing outside COMBAT_ROUND. Each failed target check shows a reason and closes the
    /// menu instead of sending anything.
    /// </summary>
    private void OnAttackButtonClicked()
    {
        ICombatData combatData = UserData.CombatData;
        if (combatData.RoundType == RoundType.COMBAT_ROUND)
        {
            PlayerCharacter playerInfoMessage = combatData.MyCharacter;
            AbstractCharacter target = combatData.SelectedCharacter;
            if (target == null)
            {
                ShowActivateError("combat.gui.combatbutton.disablecause.target_not_selected");
                AttackButton.CloseMenu();
                return;
            }
            if (target.Team == playerInfoMessage.Team)
            {
                ShowActivateError("combat.gui.combatbutton.disablecause.target_must_be_enemy");
                AttackButton.CloseMenu();
                return;
            }
            if (target.Dead)
            {
                ShowActivateError("combat.gui.combatbutton.disablecause.target_must_be_alive");
                AttackButton.CloseMenu();
                return;
            }
            string cause = null;
            
            bool leftHand = false;
            bool rightHand = false;
            // Hex grid distance between the two characters, compared against each hand's weapon
            // range in AddKick.
            int targetDistance = HexUtils.range(playerInfoMessage.HexGridPosition, target.HexGridPosition);
            TimeUnitsManager timeUnitsManager = combatData.TimeUnitsManager;
            CombatRequest request = new CombatRequest(combatData.RoundNum);

            // The right hand is tried first, and time units are charged only when its kick was
            // added. The left-hand check therefore sees the reduced time units.
            if (timeUnitsManager.CanRightHandKick(playerInfoMessage.LeftHandWeapon, playerInfoMessage.RightHandWeapon))
            {
                rightHand = AddKick(request, KickActionType.RightHand, target.UserId, playerInfoMessage.RightHandWeapon, targetDistance, out cause);
                if (rightHand)
                {
                    timeUnitsManager.RightHandKick(playerInfoMessage.LeftHandWeapon, playerInfoMessage.RightHandWeapon);
                }
            }
            if (timeUnitsManager.CanLeftHandKick(playerInfoMessage.LeftHandWeapon, playerInfoMessage.RightHandWeapon))
            {
                string cause2;
                leftHand = AddKick(request, KickActionType.LeftHand, target.UserId, playerInfoMessage.LeftHandWeapon, targetDistance, out cause2);
                if (leftHand)
                {
                    timeUnitsManager.LeftHandKick(playerInfoMessage.LeftHandWeapon, playerInfoMessage.RightHandWeapon);
                }
            }
            // One request carries both kicks when both hands succeed. After sending, the attack
            // button stays disabled until something re-enables it.
            if (leftHand || rightHand)
            {
                NetworkConnection.Instance.SendRequest(request);
                AttackButton.Disable();
            }
            else
            {
                // The cause shown comes from the right-hand attempt; the left hand's cause2 is not
                // displayed.
                ShowActivateError(cause);
                AttackButton.CloseMenu();
            }
        }
    }

    /// <summary>
    /// Groups spell sub-views by school into three complex views with ids 1, 2 and 3, in the order
    /// white, black, astral. Empty groups are left out and views of any other side are dropped.
    /// Every view is cast to SpellSubButtonView.
    /// </summary>
    private IList<SubButtonView> SpellsButtonBuildComplexButtonSelectorViewsHandle(IList<SubButtonView> views)
    {
        IList<SubButtonView> resultList = new List<SubButtonView>();
        ComplexSubButtonView whiteSubButtonView = new ComplexSubButtonView(1, AtlasUtils.GetSpellSideSprite(ESpellSide.SPELL_SCHOOL_WHITE));
        ComplexSubButtonView blackSubButtonView = new ComplexSubButtonView(2, AtlasUtils.GetSpellSideSprite(ESpellSide.SPELL_SCHOOL_BLACK));
        ComplexSubButtonView astralSubButtonView = new ComplexSubButtonView(3, AtlasUtils.GetSpellSideSprite(ESpellSide.SPELL_SCHOOL_ASTRAL));
        foreach (var subButtonView in views)
        {
            ESpellSide spellSide = (ESpellSide)((SpellSubButtonView) subButtonView).Side;
            switch (spellSide)
            {
                case ESpellSide.SPELL_SCHOOL_WHITE:
                    whiteSubButtonView.Add(subButtonView);
                    break;
                case ESpellSide.SPELL_SCHOOL_BLACK:
                    blackSubButtonView.Add(subButtonView);
                    break;
                case ESpellSide.SPELL_SCHOOL_ASTRAL:
                    astralSubButtonView.Add(subButtonView);
                    break;
            }
        }
        if (whiteSubButtonView.SubButtons.Count > 0)
        {
            resultList.Add(whiteSubButtonView);
        }
        if (blackSubButtonView.SubButtons.Count > 0)
        {
            resultList.Add(blackSubButtonView);
        }
        if (astralSubButtonView.SubButtons.Count > 0)
        {
            resultList.Add(astralSubButtonView);
        }
        return resultList;
    }

    /// <summary>
    /// Progress is -1 when the button can be activated or has no recharge. Otherwise it is
    /// Turn/Recharge, e.g. Turn 1 and Recharge 4 give 0.25.
    /// </summary>
    private SubButtonView CreateSubButtonView<TK, TM, T>(IQuickButtonStateHolder<TK, TM, T> holder, TK button, SubMenuButtonClickCallback clickCallback) where TK : IQuickButton
    {
        Sprite buttonSprite = AtlasUtils.GetQuickButtonSprite(button);
        float progress = -1;
        if (!button.CanActivate && button.Recharge != 0)
        {
            progress = (float)button.Turn/(float)button.Recharge;
        }
        SubButtonView view;
        // Spells get a SpellSubButtonView carrying their side, which the spells selector later
        // groups by. The cast goes through object because TK is generic.
        if (button is Spell)
        {
            SpellSubButtonView spellSubButtonView = new SpellSubButtonView(button.Id, buttonSprite, progress, button.Count);
            spellSubButtonView.Side = ((Spell)(object) button).Side;
            view = spellSubButtonView;
        }
        else
        {
            view = new SubButtonView(button.Id, buttonSprite, progress, button.Count);
        }
        view.ClickCallback += clickCallback;
        return view;
    }

    /// <summary>
    /// Builds one view per button that the holder returns for the current round type, in the
    /// holder's order, all sharing the same click callback.
    /// </summary>
    private IList<SubButtonView> CreateSubButtonViews<TK, TM, T>(IQuickButtonStateHolder<TK, TM, T> holder, SubMenuButtonClickCallback clickCallback) where TK : IQuickButton
    {
        IList<SubButtonView> resultList = new List<SubButtonView>();
        RoundType roundType = UserData.CombatData.RoundType;
        IList<TK> buttons = holder.GetButtonsByRoundType(roundType);
        foreach (var button in buttons)
        {
            resultList.Add(CreateSubButtonView(holder, button, clickCallback));
        }
        return resultList;
    }

    /// <summary>
    /// Enabled when the holder has at least one button for this round type, and disabled otherwise.
    /// The state is toggled only when it differs, but the view is always updated for the round
    /// type.
    /// </summary>
    private void ChangeButtonEnable<TK, TM, T>(BaseCommandButton button, IQuickButtonStateHolder<TK, TM, T> stateHolder, RoundType roundType) where TK : IQuickButton
    {
        bool intermissionButtons = stateHolder.GetButtonsByRoundType(roundType).Count > 0;
        if (intermissionButtons)
        {
            if (button.Disabled)
            {
                button.Enable();
            }
        }
        else
        {
            if (!button.Disabled) button.Disable();
        }
        button.ChangeButtonViewByRoundType(roundType);
    }

    /// <summary>
    /// Enabled only when the character exists, the round is a combat round and at least one hand
    /// can still kick with the remaining time units.
    /// </summary>
    private void ChangeAttackButtonEnable(RoundType roundType)
    {
        TimeUnitsManager timeUnitsManager = UserData.CombatData.TimeUnitsManager;
        PlayerCharacter mainCharacter = UserData.CombatData.MyCharacter;
        bool canAttackCombatRound = mainCharacter != null
                                    && roundType == RoundType.COMBAT_ROUND
                                    && (timeUnitsManager.CanLeftHandKick(mainCharacter.LeftHandWeapon, mainCharacter.RightHandWeapon) || 
                                    timeUnitsManager.CanRightHandKick(mainCharacter.LeftHandWeapon, mainCharacter.RightHandWeapon));
        if (canAttackCombatRound)
        {
            AttackButton.Enable();
        }
        else
        {
            AttackButton.Disable();
        }
    }

    /// <summary>
    /// Spells are enabled only when the time-unit check returns Success and the spellbook has
    /// spells for this round type; otherwise the button is disabled.
    /// </summary>
    private void ChangeButtonSpelEnable(RoundType roundType)
    {
        var timeUnitsManager = UserData.CombatData.TimeUnitsManager;
        EQuickButtonValidationResult validationResult = timeUnitsManager.CanCastSpells(UserData.Spellbook, roundType);

        if (validationResult == EQuickButtonValidationResult.Success)
        {
            ChangeButtonEnable(SpellsButton, UserData.Spellbook, roundType);
        }
        else
        {
            SpellsButton.Disable();
        }
    }

    #endregion
}
