/*
 * Runs the client side of a combat. It registers handlers for the server's combat messages and
 * turns each message into changes on the combat data held by the injected user data, such as
 * characters, wear, indicators, rounds, animations and teleports. It sends move, end-round and
 * end-animation requests back in answer to hex clicks, character clicks and the end-phase button.
 * OnInjected must run first because it installs all listeners and event subscriptions, SceneLoaded
 * adds the click listeners once the map is built, and OnDestroy removes the network listeners and
 * cleans up the combat. Most handlers ignore or only log messages until the players description
 * has created the characters.
 */
using System;
using System.Collections.Generic;
using UnityDI;
using UnityEngine;
using Transport.Messages.Common;
using Transport.Messages.Common.Descriptions.Dialogs;
using Transport.Messages.Responses.Chat;
using Transport.Messages.Responses.Combat;

public class CombatController : IController, IDependent
{
    /// <summary>
    /// Set once OnPlayersDescResponse has added characters. The wear, indicator, move, animation,
    /// teleport and range handlers check it because they look characters up by user id.
    /// </summary>
    private bool _charactersInitialized = false;
    /// <summary>
    /// Hidden team chat panels kept for reuse. OnTeamChatPanelHides adds to it and
    /// GetTeamPanelFromPool takes from the front.
    /// </summary>
    private readonly List<GameObject> TeamPanelsPool = new List<GameObject>();

    /// <summary>
    /// Resolved in OnInjected. OnHexClick reads its Opened flag so that no move is sent while a
    /// confirmation dialog is up.
    /// </summary>
    private ConfirmActionDialogController _confirmActionDialogController;
    /// <summary>
    /// Non-null only between OnCombatResultResponse and CloseCombatResultDialog;
    /// OnRepairAllThingsResponse uses that to decide whether to react.
    /// </summary>
    private CombatResultDialog _combatResultDialog;

    [Dependency]
    public CombatInterfaceView CombatInterfaceView { private get; set; }

    [Dependency("PhaseTimer")]
    public PhaseTimerScript PhaseTimerScript { private get; set; }

    [Dependency]
    public CharacterWearEngine WearEngine { private get; set; }

    [Dependency]
    public IUserData Ud { private get; set; }

    public void OnInjected()
    {
        // initializing network listeners
        NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.PLAYERS_DESC_RESPONCE, OnPlayersDescResponse);
        NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.NEW_ROUND_RESPONCE, OnNewRoundResponse);
        NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.USER_REFRESH_TIMEUNITS_RESPONSE, OnRefreshTimeUnitsResponse);
        NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.MOVE_CONFIRM_RESPONCE, OnConfirmMoveResponse);
        NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.WEAR_RESPONCE, OnWearResponse);
        NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.ANIMATION_RESPONCE, OnAnimationResponse);
        NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.COMBAT_INDICATORS_RESPONSE, OnIndicatorsResponse);
        NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.BEGIN_ROUND_COMBAT_INDICATORS_RESPONSE, OnBeginRoundIndicatorsResponse);
        NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.TELEPORT_RESPONCE, OnTeleportResponse);
        NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.SUMMON_CREATURE_RESPONCE, OnSummonCreatureResponse);
        NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.BUY_EXPOWER_RESPONSE, OnBuyExpowerResponse);
        NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.REFRESH_RANGE_RESPONSE, OnRefreshRangeResponse);
        NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.NEW_COMBAT_RESULT_RESPONCE, OnCombatResultResponse);
        NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.COMBAT_NOTIFICATION_MESSAGE_RESPONSE, OnCombatNotificationMessageResponse);
        NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.REPAIR_ALL_THINGS_RESPONSE, OnRepairAllThingsResponse);
        NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.CHAT_RESPONCE, OnChatResponse);
        // Combat-initialized and visual-effect messages go through the connection's after-listener
        // registration, not the normal one, and OnDestroy removes them the same way.
        NetworkConnection.Instance.AddAfterMessageListener((int)ResponseConsts.COMBAT_INITIALIZED_RESPONSE, OnCombatInitializedResponse);
        NetworkConnection.Instance.AddAfterMessageListener((int)ResponseConsts.UNITY3D_COMBAT_REFRESH_STATE_VISUAL_EFFECTS, OnVisualEffectResponse);

        _confirmActionDialogController = DependencyContainer.ResolveController<ConfirmActionDialogController>();

        // These three events connect local UI state to server requests; OnDestroy undoes the
        // animation and time-unit subscriptions when combat data still exists.
        PhaseTimerScript.EndPhaseButtonPressedEvent += OnEndPhasePressed;
        Ud.CombatData.AnimationProcessor.AnimationFinishedEvent += OnAnimationFinished;
        Ud.CombatData.TimeUnitsManager.TimeUnitsChangedEvent += OnTimeUnitsChanged;
        // The combat interface starts hidden, and OnMyIndicatorsChanged shows it only while the
        // local character is alive.
        CombatInterfaceView.Active = false;
    }

    /// <summary>
    /// Only team chat is handled here. It appears as a bubble over the sender's caption, and any
    /// bubble already on that caption is hidden first, so one sender shows one message at a time.
    /// </summary>
    private void OnChatResponse(object msg)
    {
        ChatResponseMessage message = (ChatResponseMessage)msg;
        if (message.Type == ChatController.TYPE_TEAM)
        {
            LifeManaEnergyDisplay display = Ud.CombatData.GetCharacterCaption(message.SenderId);
            var prevPanel = display.GetComponentInChildren<TeamChatPanel>();
            if (prevPanel != null)
            {
                prevPanel.Hide();
            }
            GameObject go = GetTeamPanelFromPool();
            go.SetActive(true);
            TeamChatPanel panel = go.GetComponent<TeamChatPanel>();
            panel.Init(message.Text, OnTeamChatPanelHides);
            // The position is zeroed and the panel is then parented with worldPositionStays false,
            // so it lands at the caption's local origin.
            go.transform.position = Vector3.zero;
            go.transform.SetParent(display.transform, false);
        }
    }

    /// <summary>
    /// Callback handed to TeamChatPanel.Init. It detaches the hidden panel, keeping its world
    /// position, then deactivates it and returns it to the pool; a null object is not pooled.
    /// </summary>
    void OnTeamChatPanelHides(GameObject obj)
    {
        if (obj != null)
        {
            obj.transform.SetParent(null, true);
            obj.SetActive(false);
            TeamPanelsPool.Add(obj);
        }
    }

    /// <summary>
    /// Reuses the oldest pooled panel if there is one, otherwise instantiates a new one from the
    /// combat visual prefabs; the caller activates and parents it.
    /// </summary>
    GameObject GetTeamPanelFromPool()
    {
        Debug.Log("Pool size is " + TeamPanelsPool.Count);
        if (TeamPanelsPool.Count > 0)
        {
            GameObject result = TeamPanelsPool[0];
            TeamPanelsPool.RemoveAt(0);
            return result;
        }
        else
        {
            return GameObject.Instantiate(CombatLocationView.Instance.CombatVisualPrefabs.TeamChatMessagePrefab);
        }
    }

    /// <summary>
    /// Called by CombatLocationLoadController after the map assets are instantiated and the hex
    /// grid is initialized, so clicks reach OnHexClick and OnCharacterClick only once the grid
    /// exists.
    /// </summary>
    public void SceneLoaded()
    {
        CombatLocationView.AddHexClickListener(OnHexClick);
        CombatLocationView.AddCharacterClickListener(OnCharacterClick);
    }

    /// <summary>
    /// If combat data is already null, the unsubscribing and combat cleanup are skipped, but
    /// clearing the wear engine and removing the network listeners still run.
    /// </summary>
    public void OnDestroy()
    {
        if (Ud.CombatData != null)
        {
            Ud.CombatData.AnimationProcessor.AnimationFinishedEvent -= OnAnimationFinished;
            Ud.CombatData.TimeUnitsManager.TimeUnitsChangedEvent -= OnTimeUnitsChanged;
            Ud.CleanupCombat(); 
        }

        WearEngine.Clear();
        NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.NEW_COMBAT_RESULT_RESPONCE, OnCombatResultResponse);
        NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.PLAYERS_DESC_RESPONCE, OnPlayersDescResponse);
        NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.NEW_ROUND_RESPONCE, OnNewRoundResponse);
        NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.USER_REFRESH_TIMEUNITS_RESPONSE, OnRefreshTimeUnitsResponse);
        NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.MOVE_CONFIRM_RESPONCE, OnConfirmMoveResponse);
        NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.WEAR_RESPONCE, OnWearResponse);
        NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.ANIMATION_RESPONCE, OnAnimationResponse);
        NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.COMBAT_INDICATORS_RESPONSE, OnIndicatorsResponse);
        NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.BEGIN_ROUND_COMBAT_INDICATORS_RESPONSE, OnBeginRoundIndicatorsResponse);
        NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.TELEPORT_RESPONCE, OnTeleportResponse);
        NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.SUMMON_CREATURE_RESPONCE, OnSummonCreatureResponse);
        NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.BUY_EXPOWER_RESPONSE, OnBuyExpowerResponse);
        NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.REFRESH_RANGE_RESPONSE, OnRefreshRangeResponse);
        NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.COMBAT_NOTIFICATION_MESSAGE_RESPONSE, OnCombatNotificationMessageResponse);
        NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.REPAIR_ALL_THINGS_RESPONSE, OnRepairAllThingsResponse);
        NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.CHAT_RESPONCE, OnChatResponse);

        NetworkConnection.Instance.RemoveAfterMessageListener((int)ResponseConsts.COMBAT_INITIALIZED_RESPONSE, OnCombatInitializedResponse);
        NetworkConnection.Instance.RemoveAfterMessageListener((int)ResponseConsts.UNITY3D_COMBAT_REFRESH_STATE_VISUAL_EFFECTS, OnVisualEffectResponse);
    }

    private void OnCombatNotificationMessageResponse(object msg)
    {
        BooleanStringMessage message = (BooleanStringMessage)msg;
        // Server combat notices are shown as an information toast.
        AirMessageScript.ShowInformationNotification(message.Message);
    }

    /// <summary>
    /// Builds the result dialog at once but shows it 1.5 seconds later. The repair-on-close option
    /// is wired only when the message carries items with wear warnings.
    /// </summary>
    private void OnCombatResultResponse(object msg)
    {
        var message = (CombatResultResponseMessage)msg;

        _combatResultDialog = DialogFactory.GetCombatResultDialog();
        _combatResultDialog.CloseButtonClicked += CloseCombatResultDialog;
        if (message.WearWarningInventory.Count > 0)
        {
            // For the price lookup, only positive inventory ids are passed, and a missing id
            // counts as 0. After OK, the request is built from the full warning list, with each
            // item's inventory id and slot.
            _combatResultDialog.CloseWithRepairClicked += () =>
            {
                var ids = new List<int>();
                foreach (var item in message.WearWarningInventory)
                {
                    var inventId = item.InventoryId ?? 0;
                    if (inventId > 0) ids.Add(inventId);
                }
                DialogFactory.ShowPriceConfirmMessageBox("messages.confirmsprice.repair.end_combat_repair.caption", null,
                    result =>
                    {
                        if (result == EMessageBoxResult.MB_OK)
                        {
                            var request = new RepairSomeInventoryWithDressOnRequest();
                            foreach (var item in message.WearWarningInventory)
                            {
                                request.AddItem(item.InventoryId, item.SlotId);
                            }
                            NetworkConnection.Instance.SendRequest(request);
                        }
                    }, EPriceKey.RepairSomeThings, ids, "messages.confirmsprice.repair.end_combat_repair.message");

            };
        }
        _combatResultDialog.InitializeDialogWithoutShow(message);
        
        // A bare GameObject hosts the CoroutineTimer; when it fires, the dialog is shown as a
        // modal window.
        GameObject go = new GameObject();
        CoroutineTimer timer = go.AddComponent<CoroutineTimer>();
        timer.timeout = 1.5f;
        timer.ActionEvent += () => { _combatResultDialog.Show(ECanvasType.ModalWindow); };
    }

    private void CloseCombatResultDialog()
    {
        // Clearing the field makes later repair responses be ignored.
        _combatResultDialog.Close();
        _combatResultDialog = null;

        // PvpCount goes up on every close. The rate dialog needs level 8 or more, no earlier
        // rating, a PvP combat, and either no postponement (RateLater 0) or more than 10 closes
        // since it; e.g. RateLater 20 first shows it again at PvpCount 31. Otherwise the delayed
        // location loads directly.
        GameSettings.Instance.PvpCount++;
        if (Ud.UserInfo.Level >= 8 && !GameSettings.Instance.Rated && Ud.CombatData.IsPvp == true && (GameSettings.Instance.RateLater == 0 || GameSettings.Instance.RateLater + 10 < GameSettings.Instance.PvpCount))
        {
            var rateDialog = DialogFactory.ShowRateDialog();
            rateDialog.ButtonClickEvent += OnRateDialogEvent;
        }
        else
        {
            var sceneLoader = DependencyContainer.GetContainer().Resolve<ISceneLoader>();
            sceneLoader.LoadDelayedLocation();
        }
    }

    /// <summary>
    /// Returns the fixed store page address that the rate dialog's OK action opens.
    /// </summary>
    private string GetReviewLink()
    {
        var url = string.Format("https://play.google.com/store/apps/details?id=com.example.app");
        return url;
    }

    /// <summary>
    /// The delayed location load starts whatever the choice. Cancel and Ok both mark the game as
    /// rated, Ok also opens the store page, and Later records the current PvpCount as the
    /// postponement point.
    /// </summary>
    private void OnRateDialogEvent(ERateDialogAction action)
    {
        var sceneLoader = DependencyContainer.GetContainer().Resolve<ISceneLoader>();
        sceneLoader.LoadDelayedLocation();

        switch (action)
        {
            case ERateDialogAction.Cancel:
                GameSettings.Instance.Rated = true;
                break;
            case ERateDialogAction.Ok:
                GameSettings.Instance.Rated = true;
                Application.OpenURL(GetReviewLink());
                break;
            case ERateDialogAction.Later:
                GameSettings.Instance.RateLater = GameSettings.Instance.PvpCount;
                break;
        }
    }

    private void OnRepairAllThingsResponse(object msg)
    {
        // Acted on only while the combat result dialog is open; on success, the worn things are
        // hidden from it.
        if (_combatResultDialog != null)
        {
            var wearResponse = (BooleanStringMessage) msg;
            if (wearResponse.Success)
            {
                _combatResultDialog.HideWearedThings();
                AirMessageScript.ShowSuccessNotification(ResourceStrings.GetString("messages.blacksmith.repairsuccess"));
            }
            else
            {
                AirMessageScript.ShowErrorNotification(wearResponse.Message);
            }
        }
    }

    private void OnCombatInitializedResponse(object msg)
    {
        // The preloader stays up until the server reports that combat is initialized.
        Preloader.Close();
    }

    private void OnWearResponse(object response)
    {
        var message = (WearResponseMessage) response;
        // Wear updates that arrive before the characters exist are logged and dropped; a missing
        // ExchangeWeapon counts as false.
        if (_charactersInitialized)
        {
            Ud.CombatData.UpdateWear(message.UserId, message.Slots, message.ExchangeWeapon ?? false);
        }
        else
        {
            Debug.Log("WearResponse received for character " + message.UserId + " before all characters initialized");
        }
    }

    /// <summary>
    /// Start-of-round indicator update, which passes true as the second argument, whereas
    /// OnIndicatorsResponse passes false; both are dropped before the characters exist.
    /// </summary>
    private void OnBeginRoundIndicatorsResponse(object response)
    {
        if (_charactersInitialized)
        {
            var message = (IndicatorsResponseMessage)response;
            var data = Ud.CombatData;
            data.UpdateIndicators(message.Indicators, true);
        }
    }

    private void OnIndicatorsResponse(object response)
    {
        if (_charactersInitialized)
        {
            var message = (IndicatorsResponseMessage) response;
            var data = Ud.CombatData;
            data.UpdateIndicators(message.Indicators, false);
        }
    }

    /// <summary>
    /// Creates a character for each described player not yet in combat data, and warns about and
    /// skips repeats. The asset bundle comes from the player's map element path, which the loader
    /// has already prefixed for bots. _charactersInitialized is set after the loop, even for an
    /// empty player list.
    /// </summary>
    private void OnPlayersDescResponse(object response)
    {
        var message = (PlayersDescResponseMessage) response;
        foreach (var playerDesc in message.Players)
        {
            if (Ud.CombatData.GetCharacter(playerDesc.UserId) == null)
            {
                AbstractCharacter character;
                string assetBundle = Ud.CombatData.GetElement(playerDesc.ElementId).Path;
                if (playerDesc.Bot == true)
                {
                    // bot
                    character = new BotCharacter(playerDesc.UserId,
                                                 (int)playerDesc.Team,
                                                 (EGender)(byte)playerDesc.Gender,
                                                 playerDesc.Race,
                                                 assetBundle,
                                                 (int)playerDesc.Level);
                    // A bot gets a fitment aura only when GoodEffect is present; a missing Range
                    // counts as 0.
                    if (playerDesc.GoodEffect.HasValue)
                    {
                        ((BotCharacter)character).FitmentAura = new BotCharacter.FitmentData(playerDesc.Range ?? 0, playerDesc.GoodEffect.Value);
                    }
                }
                else
                {
                    // hero
                    character = new PlayerCharacter(playerDesc.UserId,
                        playerDesc.Login,
                        (int)playerDesc.Team,
                        (EGender)(byte)playerDesc.Gender,
                        (ERaces)(byte)playerDesc.Race,
                        assetBundle,
                        (int) playerDesc.Level,
                        playerDesc.Avatar);
                }
                // Server coordinates are converted into the client's offset grid coordinates.
                character.HexGridPosition = OffsetCoord.createByServerCoords((int)playerDesc.X, (int)playerDesc.Y);

                // The character whose id matches the local user becomes MyCharacter, which assumes
                // it is a PlayerCharacter, and its indicator changes drive the interface
                // visibility.
                if (character.UserId == Ud.UserInfo.UserId)
                {
                    Ud.CombatData.MyCharacter = (PlayerCharacter)character;
                    character.Indicators.IndicatorsChangedEvent += OnMyIndicatorsChanged;
                }

                Ud.CombatData.AddCharacter(character);
            }
            else
            {
                Debug.LogWarning("Duplicate PlayersDescResponse for character " + playerDesc.UserId);
            }
        }
        _charactersInitialized = true;
    }

    private void OnMyIndicatorsChanged()
    {
        // The combat controls are hidden while the local character is dead.
        CombatInterfaceView.Active = !Ud.CombatData.MyCharacter.Dead;
    }

    private void OnNewRoundResponse(object response)
    {
        var message = (NewRoundResponseMessage)response;
        RoundType roundType = (RoundType)(byte)message.RoundType;
        // Combat data moves to the new round before the phase timer starts with that round's type
        // and time.
        Ud.CombatData.StartNewRound(message);
        PhaseTimerScript.StartPhase(roundType, (int) message.Time);
    }

    private void OnAnimationFinished(int roundNum)
    {
        // Round 0 or the current round is accepted, and a finish from any other round is ignored.
        // Only combat rounds report the end of animation to the server.
        if (roundNum == 0 || roundNum == Ud.CombatData.RoundNum)
        {
            if (Ud.CombatData.RoundType == RoundType.COMBAT_ROUND)
                NetworkConnection.Instance.SendRequest(new EndCombatAnimationRequest(Ud.CombatData.RoundNum));
        }
    }

    private void OnConfirmMoveResponse(object response)
    {
        // Failed moves are ignored and missing coordinates count as 0. The third argument is true
        // unless Haunting is true.
        if (_charactersInitialized)
        {
            var message = (ConfirmMoveResponseMessage) response;
            if (message.Status)
            {
                var newPosition = OffsetCoord.createByServerCoords(message.X ?? 0, message.Y ?? 0);
                var teleport = !(message.Haunting ?? false);
                Ud.CombatData.CharacterMoved(message.UserId, newPosition, teleport);
            }
        }
    }

    /// <summary>
    /// Converts server animation items depth-first into an AnimationItem tree within one group, and
    /// collects each distinct source and target user id in first-seen order. The type picks the
    /// subclass: SOURCE_USER_CHANGE_STANCE gives a kick item, CHANGE_INDICATOR a life-change item,
    /// EFFECT and TARGET_USER_CHANGE_STANCE a simple item, and anything else the base item. A null
    /// list ends the recursion.
    /// </summary>
    private void RecursiveFillItems(List<AnimationItemMessage> items, List<AnimationItem> resultItems, List<int> characters, AnimationGroup group)
    {
        if (items != null)
        {
            foreach (AnimationItemMessage item in items)
            {
                if (!characters.Contains(item.SourceUserId))
                    characters.Add(item.SourceUserId);
                if (!characters.Contains(item.TargetUserId))
                    characters.Add(item.TargetUserId);

                var combatData = Ud.CombatData;
                AbstractCharacter sourceCharacter = combatData.GetCharacter(item.SourceUserId);
                AbstractCharacter targetCharacter = combatData.GetCharacter(item.TargetUserId);
                AnimationItem added;
                switch ((AnimationItemType)item.Type)
                {
                    case AnimationItemType.SOURCE_USER_CHANGE_STANCE:
                        added = new KickAnimationItem(group, sourceCharacter, targetCharacter, item.Animation, item.Value, (AnimationItemType)item.Type)
                        {
                            SubId = item.VisualEffectSubId ?? 0
                        };
                        break;
                    case AnimationItemType.CHANGE_INDICATOR:
                        added = new ChangeLifeAnimationItem(group, sourceCharacter, targetCharacter, item.Animation, item.Value, (AnimationItemType)item.Type);
                        break;
                    case AnimationItemType.EFFECT:
                    case AnimationItemType.TARGET_USER_CHANGE_STANCE:
                        added = new SimpleAnimationItem(group, sourceCharacter, targetCharacter, item.Animation, item.Value, (AnimationItemType) item.Type);
                        break;
                    default:
                        added = new AnimationItem(group, sourceCharacter, targetCharacter, item.Animation, item.Value, (AnimationItemType)item.Type);
                        break;
                }
                // The visual effect is set only when present, and its sub id becomes the effect
                // value.
                if (item.VisualEffect.HasValue)
                {
                    added.VisualEffect = (EAnimationVisualEffect)item.VisualEffect;
                    added.VisualEffectValue = item.VisualEffectSubId;
                }
                added.Value = item.Value;
                added.IgnoreByPlayAnimation = item.IgnoreByPlayAnimation ?? false;
                resultItems.Add(added);

                // Children are filled into the new item's own Items, so the nesting mirrors the
                // message.
                RecursiveFillItems(item.Items, added.Items, characters, group);
            }
        }
    }

    /// <summary>
    /// Each group message becomes one AnimationGroup tagged with the current round and queued on
    /// the processor. The processing coroutine starts only when the processor is idle, so new
    /// groups queue behind the ones already playing.
    /// </summary>
    private void OnAnimationResponse(object response)
    {
        if (_charactersInitialized)
        {
            var message = (AnimationResponseMessage) response;
            if (message.Groups.Count > 0)
            {
                AnimationProcessor animationProcessor = Ud.CombatData.AnimationProcessor;
                int roundNum = Ud.CombatData.RoundNum;

                foreach (var groupMessage in message.Groups)
                {
                    var characters = new List<int>();
                    var items = new List<AnimationItem>();
                    var group = new AnimationGroup(
                        (ActionType) groupMessage.ActionType,
                        animationProcessor,
                        roundNum);
                    RecursiveFillItems(groupMessage.Items, items, characters, group);
                    group.characters = characters;
                    group.Items = items;
                    animationProcessor.AddGroup(group);
                }
                if (!animationProcessor.Active)
                {
                    BaseLocationView.ExecuteCoroutine(animationProcessor.StartGroupProcessing());
                }
            }
        }
    }

    /// <summary>
    /// The move is sent only when the hex distance is within the walk distance allowed by the
    /// remaining time units; e.g. with a walk distance of 3, a target 4 hexes away sends nothing.
    /// The selection is cleared before the request.
    /// </summary>
    private void MoveMyCharacter(OffsetCoord target)
    {
        var combatData = Ud.CombatData;
        int maxDistance = combatData.TimeUnitsManager.CalculateWalkDistance();
        int distanceTo = HexUtils.range(combatData.MyCharacter.HexGridPosition, target);
        if (distanceTo <= maxDistance)
        {
            combatData.ClearActionSelection();
            NetworkConnection.Instance.SendRequest(new CombatMoveRequest(combatData.RoundNum, target.serverX,
                target.serverY));
        }
    }

    //move handler, executes moving after click
    private void OnHexClick(OffsetCoord target)
    {
        // In a walk round, a click on a highlighted cell tries a move, but only with movement time
        // units left and no confirm dialog open. Any other click selects the character standing on
        // that hex, if there is one.
        var combatData = Ud.CombatData;
        if (combatData.IsCellInActionSelection(target) && combatData.RoundType == RoundType.WALK_ROUND)
        {
            if(combatData.TimeUnitsManager.MovementTimeUnits > 0 && !_confirmActionDialogController.Opened)
            {
                // With no subscribers there is no extra validation and the move goes ahead.
                if(CellToMoveValidationEvent != null)
                {
                    var data = new CellToMoveValidationData { Cell = target };
                    CellToMoveValidationEvent(data);
                    if (!data.Valid)
                    {
                        return;
                    }
                }
                MoveMyCharacter(target);
            }
        }
        else
        {
            foreach (var character in Ud.CombatData.Characters.Values)
            {
                if (character.HexGridPosition.Equals(target))
                {
                    combatData.SelectedCharacter = character;
                    break;
                }
            }
        }
    }
    
    /// <summary>
    /// Raised before each move from OnHexClick. A handler sets Valid on the shared data object, and
    /// the move is dropped if Valid is false afterwards.
    /// </summary>
    public event Action<CellToMoveValidationData> CellToMoveValidationEvent;
    
    //character click handler, manages field with character's description
    private void OnCharacterClick(GameObject go)
    {
        // Selection follows whatever combat data finds for the clicked object.
        var combatData = Ud.CombatData;
        var character = combatData.FindCharacterByGameObject(go);
        combatData.SelectedCharacter = character;
    }

    //invokes after end phase button press
    private void OnEndPhasePressed()
    {
        // Round 0 means no round has started, so nothing is sent. With a local character the round
        // is ended; without one, a ChangeMapRequest(0) is sent instead.
        var combatData = Ud.CombatData;
        int roundNum = combatData.RoundNum;
        if (roundNum != 0)
        {
            if (combatData.MyCharacter != null)
            {
                NetworkConnection.Instance.SendRequest(new EndRoundRequest(roundNum));
            }
            else
            {
                // if there is no character, then player is in observer mode
                NetworkConnection.Instance.SendRequest(new ChangeMapRequest(0));
            }
        }
    }

    /// <summary>
    /// During walk rounds, the walk highlight is rebuilt on every time-unit change so the
    /// highlighted cells match the remaining movement; the arguments are not used.
    /// </summary>
    private void OnTimeUnitsChanged(int movementTimeUnits, int actionTimeUnits, int maxTimeUnits)
    {
        var combatData = Ud.CombatData;
        if (combatData.RoundType == RoundType.WALK_ROUND)
        {
            combatData.ClearActionSelection();
            combatData.MakeWalkSelection();
        }
    }

    private void OnRefreshTimeUnitsResponse(object msg)
    {
        var message = (RefreshTimeUnitsResponseMessage) msg;
        var combatData = Ud.CombatData;
        // The server's values are applied directly to the time units manager.
        combatData.TimeUnitsManager.RefreshTimeUnits(message.MovementTimeUnits, message.ActionTimeUnits, message.MaxTimeUnits);
    }

    /// <summary>
    /// Particles play immediately. While animations are running, the position change waits for the
    /// next AnimationFinishedEvent through a one-shot handler that unsubscribes itself. The handler
    /// is declared as null first so the lambda can refer to itself.
    /// </summary>
    private void OnTeleportResponse(object msg)
    {
        var message = (TeleportResponseMessage) msg;
        if (_charactersInitialized)
        {
            Ud.CombatData.MakeTeleportParticles(message.UserId);
            AnimationProcessor ap = Ud.CombatData.AnimationProcessor;
            if (ap.Active)
            {
                // if processor is active, then running actions affect on inventory, and client needs to save sequence
                Action<int> handler = null;
                handler = (r) =>
                {
                    Ud.CombatData.CharacterTeleported(message.UserId, OffsetCoord.createByServerCoords(message.X, message.Y));
                    ap.AnimationFinishedEvent -= handler;
                };
                ap.AnimationFinishedEvent += handler;
            }
            else
            {
                Ud.CombatData.CharacterTeleported(message.UserId, OffsetCoord.createByServerCoords(message.X, message.Y));
            }
        }
        else
        {
            Debug.LogError("Character " + message.UserId + " teleported before initialized to " + message.X + ";" + message.Y);
        }
    }

    /// <summary>
    /// Only the weapon whose inventory id matches the range entry gets the new range, and a missing
    /// weapon is skipped.
    /// </summary>
    private void TryUpdateRange(InventoryRange range, Weapon weapon)
    {
        if (weapon != null && weapon.InventoryId == range.InventoryId)
        {
            weapon.Range = range.Range;
        }
    }

    private void OnRefreshRangeResponse(object msg)
    {
        // Each range entry is checked against both hands, and the combat selection is rebuilt
        // afterwards even if the message is null.
        if (_charactersInitialized)
        {
            var message = (RefreshRangeResponseMessage) msg;
            if (message != null)
            {
                var character = Ud.CombatData.MyCharacter;
                foreach (var iRange in message.Ranges)
                {
                    TryUpdateRange(iRange, character.RightHandWeapon);
                    TryUpdateRange(iRange, character.LeftHandWeapon);
                }
            }
            Ud.CombatData.MakeCombatSelection();
        }
    }

    /// <summary>
    /// Adds a summoned creature with no duplicate check and no indicator subscription. A bot's
    /// bundle gets the same bots/ prefix the loader uses, and the maximum indicators are set before
    /// the current values.
    /// </summary>
    private void OnSummonCreatureResponse(object msg)
    {
        var message = (SummonCreatureResponseMessage) msg;
        ICombatData combatData = Ud.CombatData;
        AbstractCharacter character;
        string assetBundle = message.AssetBundle;
        if (message.Bot)
        {
            character = new BotCharacter(message.UserId,
                                         (int)message.Team,
                                         (EGender)(byte)message.Gender,
                                         message.Race,
                                         "bots/" + assetBundle,
                                         (int)message.Level);
            if (message.GoodEffect.HasValue)
            {
                ((BotCharacter)character).FitmentAura = new BotCharacter.FitmentData(message.Range ?? 0, message.GoodEffect.Value);
            }
        }
        else
        {
            character = new PlayerCharacter(message.UserId, 
                message.Login, 
                (int) message.Team, 
                (EGender)(byte)message.Gender, 
                (ERaces)(byte)message.Race, 
                assetBundle, 
                (int) message.Level,
                message.Avatar);
        }
        character.HexGridPosition = OffsetCoord.createByServerCoords((int)message.X, (int)message.Y);
        character.Indicators.MaxExpower = message.MaxExpower;
        character.Indicators.MaxLife = message.MaxLife;
        character.Indicators.MaxMana = message.MaxMana;
        character.Indicators.MaxStamina = message.MaxStamina;
        character.Indicators.UpdateCurrentValues(message.CurrentLife, message.CurrentMana, message.CurrentStamina, message.CurrentExpower);
        if (character.UserId == Ud.UserInfo.UserId)
        {
            combatData.MyCharacter = (PlayerCharacter) character;
        }
        combatData.AddCharacter(character);
    }

    private void OnBuyExpowerResponse(object msg)
    {
        var message = (BuyExpowerResponseMessage) msg;
        // A positive value is the new current expower, and zero or less shows the error text.
        if (message.Value > 0)
        {
            Ud.CombatData.MyCharacter.Indicators.CurrentExpower = message.Value;
        }
        else
        {
            AirMessageScript.ShowErrorNotification(message.Error);
        }
    }

    private void OnVisualEffectResponse(object msg)
    {
        var message = (Transport.Messages.Common.List.TwoIntMessageList) msg;
        // For each pair, Value1 is the user id and Value2 is passed to HangEffect.
        foreach (var effectMessage in message.Item)
        {
            Debug.Log("Effect changed on user " + effectMessage.Value1);
            var combatData = Ud.CombatData;
            combatData.HangEffect((int) effectMessage.Value1, (int) effectMessage.Value2);
        }
    }
}
