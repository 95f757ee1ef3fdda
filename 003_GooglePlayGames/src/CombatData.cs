/*
 * Holds the client's view of a combat: a square grid of hex cells, the characters on it keyed by
 * user id, colored cell highlights, the round state, and the player's time units and buttons.
 * Server messages arrive through StartNewRound, CharacterMoved, CharacterTeleported,
 * UpdateIndicators and HangEffect. Each of these updates the grid and characters, then rebuilds
 * the single action highlight (the walk range in a walk round, reachable enemies in a combat
 * round) and raises events for the view. OnInjected must run before use, and MapSize must be set
 * before any cells are added, because setting it allocates a fresh grid. AddCharacter puts a
 * character into the dictionary, but the character occupies a cell only once the wear engine
 * reports it loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HighlightingSystem;
using Transport.Messages.Common.User.Wear;
using Transport.Messages.Responses.Combat;
using UnityDI;
using UnityEngine;

public class CombatData : ICombatData, IDependent
{
    #region Constants
    /// <summary>
    /// Indexed by a character's team number for teams that are not allied. Allies use
    /// TEAM_ALLY_COLOR instead.
    /// </summary>
    private static readonly Color32[] TEAM_COLORS = {new Color32(255, 0, 0, 255), new Color32(0, 204, 255, 255),new Color32(216, 216, 0, 255), new Color32(255, 255, 204, 255),new Color32(255, 153, 51, 255), new Color32(51, 153, 255, 255), new Color32(153, 51, 0, 255), new Color32(153, 153, 51, 255),new Color32(102, 51, 102, 255), new Color32(255, 102, 102, 255),new Color32(102, 51, 0, 255), new Color32(153, 153, 255, 255), new Color32(204, 153, 153, 255),new Color32(102, 102, 153, 255), new Color32(102, 255, 255, 255)};
    private static readonly Color32 TEAM_ALLY_COLOR = new Color32(0, 255, 0, 255);
    private static readonly Color COMBAT_SELECTION_COLOR = new Color(0.5f, 0, 0);
    #endregion

    /// <summary>
    /// Indexed as [clientX, clientY]. A null entry is an unpassable cell; AddPassableCell fills in
    /// the passable ones.
    /// </summary>
    private Cell[,] _cells;
    private int _size;
    /// <summary>
    /// Active highlights by id. Each highlight's color is added into its cells' colors and
    /// subtracted again when it is cleared, so overlapping highlights stack and can be removed in
    /// any order.
    /// </summary>
    private readonly Dictionary<int, GridSelection> _selections = new Dictionary<int, GridSelection>();
    private Dictionary<int, MapElement> _elements = new Dictionary<int, MapElement>();
    private readonly Dictionary<int, AbstractCharacter> _characters = new Dictionary<int, AbstractCharacter>();
    private Dictionary<string, AssetData> _characterAssets = new Dictionary<string, AssetData>();
    private readonly Dictionary<int, LifeManaEnergyDisplay> _lifeManaEnergyDisplays = new Dictionary<int, LifeManaEnergyDisplay>();
    /// <summary>
    /// Entries outlive RemoveCharacter, so GetLogin still answers for characters that have left.
    /// </summary>
    private readonly Dictionary<int, string> _loginsCache = new Dictionary<int, string>();
    
    // selectionId is for (for example) selecting walk range
    private int _selectionId = 1;
    /// <summary>
    /// Id of the current walk or combat highlight, or 0 for none. Ids are pre-incremented from 1,
    /// so the first id issued is 2 and 0 is never a real id.
    /// </summary>
    private int _actionSelectionId = 0;

    private int _roundNum;
    private int _roundTime;
    private RoundType _roundType = RoundType.WALK_ROUND;

    private readonly ButtonManager _buttonManager = new ButtonManager();
    private readonly TimeUnitsManager _timeUnitsManager = new TimeUnitsManager();

    private AnimationProcessor _animationProcessor;

    private AbstractCharacter _selectedCharacter;
    /// <summary>
    /// The last non-zero effect mask per user, kept so icons can be restored when a character's
    /// objects are recreated.
    /// </summary>
    private readonly Dictionary<int, int> _characterStateEffects = new Dictionary<int, int>();
    private PlayerCharacter _myCharacter;
    
    public Color WalkSelectionColor { get; set; }

    [Dependency]
    public CharacterWearEngine WearEngine { private get; set; }
    [Dependency]
    public IUserData UserData { get; set; }

    public event InvalidateCellsEventHandler InvalidateCellsEvent;
    public event SingleCellEventHandler CelltoMoveSelectedEvent;
    public event CharacterEventHandler CharacterAddedEvent;
    public event CharacterEventHandler CharacterRemovedEvent;
    public event CharacterEventHandler CharacterSelectionEvent;
    public event NewRoundEventHandler NewRoundEvent;

    private CombatSoundManager _soundManager;
    private CombatEffectAsset _stunEffectAsset;
    private CombatEffectAsset _dizzinessEffectAsset;
    private CombatEffectAsset _teleportEffectAsset;
    /// <summary>
    /// Counts non-bot characters ever added. RemoveCharacter does not decrement it.
    /// </summary>
    private int PlayerCharacterCount;

    /// <summary>
    /// Runs after dependencies are injected. It subscribes to the wear engine so that loaded
    /// characters get placed on the grid. The effect bundles are only described here; they load on
    /// first use.
    /// </summary>
    public void OnInjected()
    {
        WalkSelectionColor = new Color(0.1f, 0.1f, 0.1f);
        WearEngine.OnCharacterLoaded += HandleOnCharacterLoaded;
        WearEngine.OnRecreateCharacter += HandleOnRecreateCharacter;
        _soundManager = DependencyContainer.GetContainer().Resolve<CombatSoundManager>();

        _stunEffectAsset = new CombatEffectAsset("magic_effects/stun_target.assetbundle");
        _dizzinessEffectAsset = new CombatEffectAsset("magic_effects/dizziness_target.assetbundle");
        _teleportEffectAsset = new CombatEffectAsset("magic_effects/teleport_source.assetbundle");
    }

    /// <summary>
    /// Undoes OnInjected's subscriptions and unloads the effect bundles together with the objects
    /// loaded from them.
    /// </summary>
    public void Destroy()
    {
        WearEngine.OnCharacterLoaded -= HandleOnCharacterLoaded;
        WearEngine.OnRecreateCharacter -= HandleOnRecreateCharacter;
        _stunEffectAsset.Unload();
        _dizzinessEffectAsset.Unload();
        _teleportEffectAsset.Unload();
        _soundManager.Clear();
    }

    public LifeManaEnergyDisplay GetCharacterCaption(int userId)
    {
        LifeManaEnergyDisplay result;
        return _lifeManaEnergyDisplays.TryGetValue(userId, out result) ? result : null;
    }

    /*
     * _Public data_
     */
    public Dictionary<int, AbstractCharacter> Characters
    {
        get { return _characters; }
    }

    
    /// <summary>
    /// Setting the size discards any existing grid and leaves every cell unpassable (null) until
    /// AddPassableCell is called for it.
    /// </summary>
    public int MapSize
    {
        get { return _size; }
        set
        {
            _size = value;
            _cells = new Cell[_size, _size];
        }
    }
    public Dictionary<int, MapElement> Elements
    {
        get { return _elements; }
        set { _elements = value; }
    }

    public MapElement GetElement(int elementId)
    {
        MapElement element;
        return Elements.TryGetValue(elementId, out element) ? element : null;
    }

    public void AddPassableCell(OffsetCoord coord)
    {
        _cells[coord.clientX, coord.clientY] = new Cell();
    }

    /*
     * _Selection_
     */
    public Cell[,] Cells
    {
        get { return _cells; }
    }

    /// <summary>
    /// Copies the cell array, tints each cell by adding the color, and stores the selection under a
    /// new id. It then asks the view to redraw those cells. The returned id is the only handle
    /// ClearSelection accepts.
    /// </summary>
    private int SetSelection(Cell[] cells, Color color)
    {
        var gridSelection = new GridSelection
        {
            Cells = cells.ToArray(),
            SelectionColor = color
        };

        foreach (var changedCell in gridSelection.Cells)
        {
            changedCell.CellColor += color;
        }

        _selectionId++;
        _selections.Add(_selectionId, gridSelection);

        if (InvalidateCellsEvent != null)
        {
            InvalidateCellsEvent(gridSelection.Cells);
        }

        return _selectionId;
    }

    public int SetSelection(OffsetCoord coord, int radius, Color color, bool includeOccupied, bool includeCenter)
    {
        var res = CellUtils.getRoundRange(_cells, coord, radius, includeOccupied, includeCenter);

        return SetSelection(res.ToArray(), color);
    }

    public int SetSimpleSelection(OffsetCoord coord, int radius, Color color)
    {
        var res = CellUtils.getSimpleRoundRange(_cells, coord, radius);

        return SetSelection(res.ToArray(), color);
    }

    /// <summary>
    /// Subtracts the stored color from each cell, reversing the addition done in SetSelection.
    /// Unknown ids, including 0, are ignored.
    /// </summary>
    public void ClearSelection(int selectionId)
    {
        if (_selections.ContainsKey(selectionId))
        {
            var gridSelection = _selections[selectionId];

            var selectionColor = gridSelection.SelectionColor;
            foreach (var cell in gridSelection.Cells)
            {
                var newColor = cell.CellColor - selectionColor;
                cell.CellColor = newColor;
            }

            _selections.Remove(selectionId);
            
            if (InvalidateCellsEvent != null)
            {
                InvalidateCellsEvent(gridSelection.Cells);
            }
        }
    }

    /*
     * _Characters_
     */

    public AbstractCharacter GetCharacter(int id)
    {
        return _characters.ContainsKey(id) ? _characters[id] : null;
    }

    /// <summary>
    /// Dictionary.Add throws on a duplicate UserId. The character is not placed in a cell here;
    /// HandleOnCharacterLoaded does that once the wear engine finishes. Human characters are queued
    /// with higher loading priority than bots.
    /// </summary>
    public void AddCharacter(AbstractCharacter character)
    {
        if (!character.IsBot)
        {
            PlayerCharacterCount++;
        }
        _characters.Add(character.UserId, character);
        _loginsCache[character.UserId] = character.Login;
        // Has an effect only in a combat round when no action highlight is currently set.
        MakeCombatSelection();
        WearEngine.AddCharacter(character, character.IsBot ? EPriority.LOW : EPriority.HIGH);
    }

    /// <summary>
    /// Skips characters that were removed while loading. A caption is added now only if indicators
    /// have already arrived; otherwise UpdateIndicators adds it when they are first assigned. If
    /// the target cell is unpassable, the error is logged and placement stops before
    /// CharacterAddedEvent fires.
    /// </summary>
    void HandleOnCharacterLoaded(AbstractCharacter character)
    {
        if (_characters.ContainsKey(character.UserId))
        {
            if (character.Indicators.Initialized)
            {
                AddLifeManaDisplay(character);
            }
            if (_cells[character.HexGridPosition.clientX, character.HexGridPosition.clientY] == null)
            {
                Debug.LogError("Can't place character in unpassable cell " + character.HexGridPosition.clientX + "," + character.HexGridPosition.clientY);
                return;
            }
            _cells[character.HexGridPosition.clientX, character.HexGridPosition.clientY].occupiedBy = character;

            if (CharacterAddedEvent != null)
            {
                CharacterAddedEvent(character);
            }
            character.SetDefaultCharacterRotation();

            // A bot with a fitment aura gets a highlight covering the aura's range, yellow when
            // Good and red otherwise. The highlight id is stored on the aura so it can be removed
            // later.
            if (character.IsBot && ((BotCharacter)character).FitmentAura != null)
            {
                MakeFitmentSelection((BotCharacter) character);
            }
        }
    }

    /// <summary>
    /// Restores the effect icon and the selection marker after the character's objects are
    /// recreated.
    /// </summary>
    void HandleOnRecreateCharacter(AbstractCharacter character)
    {
        if (_characterStateEffects.ContainsKey(character.UserId))
        {
            ReplaceEffectIcons(character.UserId, _characterStateEffects[character.UserId]);
        }

        if (character == SelectedCharacter)
        {
            AttachSelectionObject(character);
        }
    }

    private void MakeFitmentSelection(BotCharacter bc)
    {
        var selectionId = SetSimpleSelection(bc.HexGridPosition, bc.FitmentAura.Range, bc.FitmentAura.Good ? Color.yellow : Color.red);
        bc.FitmentAura.SelectionId = selectionId;
    }

    private void RemoveFitmentSelection(BotCharacter bc)
    {
        ClearSelection(bc.FitmentAura.SelectionId);
    }

    /// <summary>
    /// Returns false for unknown ids and whenever MyCharacter is not set.
    /// </summary>
    public bool IsAlly(int userId)
    {
        var character = GetCharacter(userId);
        return character != null && IsAlly(character);
    }

    private bool IsAlly(AbstractCharacter character)
    {
        return MyCharacter != null && character.Team == MyCharacter.Team;
    }

    private Color32 GetTeamColor(AbstractCharacter character)
    {
        return IsAlly(character) ? TEAM_ALLY_COLOR : TEAM_COLORS[character.Team];
    }

    /// <summary>
    /// Characters with mana get the life-and-mana prefab; others get the life-only one. Parenting
    /// with worldPositionStays set to false keeps the prefab's local layout under the panel. A
    /// later call for the same user overwrites the stored display.
    /// </summary>
    private void AddLifeManaDisplay(AbstractCharacter character)
    {
        var canvas = GameObject.Find("LifeManaPanel");
        if (canvas == null)
        {
            Debug.LogError("Can't find LifeManaPanel");
            return;
        }

        var prefabs = CombatLocationView.Instance.CombatVisualPrefabs;
        var newCaption = UnityEngine.Object.Instantiate(character.Indicators.MaxMana > 0 ? prefabs.LifeManaDisplay : prefabs.LifeDisplay);
        newCaption.transform.SetParent(canvas.transform, false);

        var lmeDisplay = newCaption.GetComponent<LifeManaEnergyDisplay>();
        lmeDisplay.TeamColor = GetTeamColor(character);
        lmeDisplay.Character = character;

        _lifeManaEnergyDisplays[character.UserId] = lmeDisplay;
    }

    /// <summary>
    /// The order of steps matters. The cell is freed and the character dropped from the dictionary
    /// before SelectNearestEnemy runs, so the departing character can't be chosen again. In a walk
    /// round the walk highlight is rebuilt, because occupied cells are left out of it and one has
    /// just been freed. The character object is destroyed last, after listeners have seen it.
    /// Unknown ids are ignored.
    /// </summary>
    public void RemoveCharacter(int id)
    {
        AbstractCharacter character;
        if (_characters.TryGetValue(id, out character))
        {
            _cells[character.HexGridPosition.clientX, character.HexGridPosition.clientY].occupiedBy = null;
            _characters.Remove(id);

            if (SelectedCharacter != null && id == SelectedCharacter.UserId)
            {
                // Cleared first so that SelectNearestEnemy does not return early because a
                // selection is still set.
                SelectedCharacter = null;
                SelectNearestEnemy();
            }

            if (CharacterRemovedEvent != null)
            {
                CharacterRemovedEvent(character);
            }

            if (character.IsBot && ((BotCharacter) character).FitmentAura != null)
            {
                RemoveFitmentSelection((BotCharacter)character);
            }

            if (RoundType == RoundType.WALK_ROUND)
            {
                ClearActionSelection();
                MakeWalkSelection();
            }

            character.Destroy();
        }
    }

    public string GetLogin(int characterId)
    {
        string login;
        return _loginsCache.TryGetValue(characterId, out login) ? login : null;
    }


    /// <summary>
    /// Keeps the current selection if that character is alive. Otherwise it picks the living,
    /// non-fitment enemy with the smallest hex range from MyCharacter; on equal ranges, the first
    /// found in dictionary order wins. If there is no own character or no such enemy, the selection
    /// becomes null.
    /// </summary>
    private void SelectNearestEnemy()
    {
        if (SelectedCharacter != null && !SelectedCharacter.Indicators.IsDead)
        {
            return;
        }
        AbstractCharacter newSelectedCharacter = null;

        if (MyCharacter != null)
        {
            var minRange = float.MaxValue;
            var myTeam = MyCharacter.Team;
            var myPos = MyCharacter.HexGridPosition;

            foreach (var character in _characters.Values)
            {
                if (character.Team != myTeam && !character.Dead && !character.IsFitment())
                {
                    var range = HexUtils.range(character.HexGridPosition, myPos);
                    if (range < minRange)
                    {
                        minRange = range;
                        newSelectedCharacter = character;
                    }
                }
            }
        }

        SelectedCharacter = newSelectedCharacter;
    }

    public Dictionary<string, AssetData> CharacterAssets
    {
        get { return _characterAssets; }
        // Also passes the assets to the wear engine, so both hold the same dictionary.
        set
        {
            _characterAssets = value;
            WearEngine.CharacterAssets = value;
        }
    }

    private void AttachSelectionObject(AbstractCharacter character)
    {
        var prefabs = CombatLocationView.Instance.CombatVisualPrefabs;
        // Allies of MyCharacter get the friend marker. Everyone else gets the enemy marker, and so
        // does everyone when MyCharacter is unset.
        var selectionPrefab = MyCharacter != null && character.Team == MyCharacter.Team
            ? prefabs.CharacterSelectionFriend : prefabs.CharacterSelectionEnemy;
        character.AttachSelection(selectionPrefab);
    }

    private void RemoveSelectionObject(AbstractCharacter character)
    {
        character.RemoveSelection();
    }

    public AbstractCharacter SelectedCharacter
    {
        get { return _selectedCharacter; }
        // Assigning the current value does nothing. Otherwise the old target loses its marker, and
        // also its CharacterStates unless it is the player's own character. The new target then
        // gets a marker, and CharacterSelectionEvent fires, also when the new value is null.
        set
        {
            if (_selectedCharacter != value)
            {
                if (_selectedCharacter != null)
                {
                    if (_selectedCharacter != _myCharacter)
                    {
                        _selectedCharacter.CharacterStates.Clear();
                    }
                    RemoveSelectionObject(_selectedCharacter);
                }

                _selectedCharacter = value;

                if (value != null)
                {
                    AttachSelectionObject(value);
                }
                
                FireCharacterSelectionEvent();
            }
        }
    }

    private void FireCharacterSelectionEvent()
    {
        if (CharacterSelectionEvent != null)
        {
            CharacterSelectionEvent(SelectedCharacter);
        }
    }

    /*
     * _Round_
     */

    public void StartNewRound(NewRoundResponseMessage newRoundResponse)
    {
        _roundNum = newRoundResponse.RoundNum;
        _roundTime = newRoundResponse.Time;
        _roundType = (RoundType)newRoundResponse.RoundType;
        PlayPhasesound();
        // Cleared before a new highlight is built, because MakeWalkSelection and
        // MakeCombatSelection do nothing while _actionSelectionId is non-zero.
        ClearActionSelection();

        if (_roundType == RoundType.WALK_ROUND)
        {
            // Queued animations are dropped when a walk round starts.
            _animationProcessor.Clear();
            MakeWalkSelection();
        }
        else
        {
            MakeCombatSelection();
        }
        if (SelectedCharacter == null)
        {
            SelectNearestEnemy();
        }

        _buttonManager.StartNewRound(_roundNum, _roundType);
        // Resets the per-round hand and spell flags and announces the new totals through the time
        // units manager's event.
        _timeUnitsManager.StartNewRound(newRoundResponse.MovementTimeUnits, newRoundResponse.ActionTimeUnits, newRoundResponse.MaxTimeUnits);
        
        FireNewRoundEvent(_roundType);
    }

    private void PlayPhasesound()
    {
        // Round 1 plays the combat start sound; every later round plays the phase sound.
        var clip = _soundManager.GetData(_roundNum == 1 ? "combat_start" : "combat_phase");
        AudioManager.Instance.PlayNonUISound(clip);
    }

    private void FireNewRoundEvent(RoundType type)
    {
        if (NewRoundEvent != null)
        {
            NewRoundEvent(type);
        }
    }

    /*
     * Round actions
     */

    private void ChangeCharacterCoords(AbstractCharacter character, OffsetCoord target)
    {
        var prev = character.HexGridPosition;

        // The target must be a passable cell, because unpassable cells are null in _cells and
        // would throw here. Occupancy is moved before the highlights are rebuilt, so both
        // highlights are computed from the updated positions.
        _cells[prev.clientX, prev.clientY].occupiedBy = null;
        _cells[target.clientX, target.clientY].occupiedBy = character;
        character.HexGridPosition = target;

        // Both branches clear the action highlight and rebuild it from the new positions.
        if (MyCharacter != null && character.UserId == MyCharacter.UserId && _timeUnitsManager.MovementTimeUnits > 0)
        {
            ClearActionSelection();
            MakeWalkSelection();
            MakeCombatSelection();
        }
        else
        {
            ClearActionSelection();
            MakeWalkSelection();
            MakeCombatSelection();
        }
    }

    /// <summary>
    /// Spawns the teleport effect at the character only when the character is initialized and the
    /// bundle loads. When a live main renderer exists, the particle shape is bound to it so that
    /// emission follows the character's mesh.
    /// </summary>
    public void MakeTeleportParticles(int characterId)
    {
        var character = _characters[characterId];
        if (character.Initialized && _teleportEffectAsset.MainAsset != null)
        {
            var go = (GameObject)GameObject.Instantiate(_teleportEffectAsset.MainAsset);
            go.transform.position = character.position;
            go.SetActive(true);

            var holder = character.CharacterMeshRendererHolder;
            if (holder != null && holder.MainRenderer)
            {
                var shape = go.GetComponentInChildren<ParticleSystem>().shape;
                shape.skinnedMeshRenderer = holder.MainRenderer;
            }
        }
    }

    /// <summary>
    /// Unlike CharacterMoved, no path is built and no time units are charged.
    /// </summary>
    public void CharacterTeleported(int characterId, OffsetCoord target)
    {
        var character = _characters[characterId];
        ChangeCharacterCoords(character, target);
        character.ValidateGameObjectPosition(false);
    }

    public void CharacterMoved(int characterId, OffsetCoord target, bool decreaseAp)
    {
        if (!_characters.ContainsKey(characterId))
        {
            Debug.LogError("Character with id "+characterId+" not present in dictionary, but moved to "+target.clientX + ";"+target.clientY);
        }
        var character = _characters[characterId];
        var prev = character.HexGridPosition;

        // The path is taken from the grid before occupancy moves to the target.
        var wave = Wave.getPoints(prev, target, _cells);

        ChangeCharacterCoords(character, target);

        // Only the player's own moves spend movement units, at 2 per hex of straight range between
        // start and target. A move with range 3 costs 6, whatever the length of the path.
        if (MyCharacter != null && character.UserId == MyCharacter.UserId)
        {
            if (decreaseAp)
            {
                _timeUnitsManager.Move(HexUtils.range(prev, target));
            }

            SelectNearestEnemy();
        }

        // The character animates along the path while its grid position is already set to the
        // target.
        character.MoveTo(wave);
    }

    /// <summary>
    /// Requires a walk round, a living own character and no current action highlight. The radius is
    /// half the movement units, rounded down: 5 units give radius 2. Occupied cells and the
    /// character's own cell are left out, and a radius of 0 leaves no highlight at all.
    /// </summary>
    public void MakeWalkSelection()
    {
        if (RoundType == RoundType.WALK_ROUND && MyCharacter != null && _actionSelectionId == 0 && !MyCharacter.Indicators.IsDead)
        {
            ClearActionSelection();
            var walkRange = _timeUnitsManager.CalculateWalkDistance();
            if (walkRange > 0)
            {
                _actionSelectionId = SetSelection(MyCharacter.HexGridPosition, walkRange, WalkSelectionColor, false, false);
            }
        }
    }

    /// <summary>
    /// Highlights the cells of living enemies within StrikeRange of the player. A selection id is
    /// issued even when no enemy is in range, and that id blocks any rebuild until
    /// ClearActionSelection runs.
    /// </summary>
    public void MakeCombatSelection()
    {
        if (RoundType == RoundType.COMBAT_ROUND && MyCharacter != null && _actionSelectionId == 0 && !MyCharacter.Indicators.IsDead)
        {
            ClearActionSelection();
            //target selection
            var myTeam = MyCharacter.Team;
            var strikeRange = MyCharacter.StrikeRange;
            var alive = new List<Cell>();
            
            foreach (var ch in _characters.Values)
            {
                if (ch.Team != myTeam && !ch.Dead && HexUtils.range(MyCharacter.HexGridPosition, ch.HexGridPosition) <= strikeRange)
                {
                    alive.Add(_cells[ch.HexGridPosition.clientX, ch.HexGridPosition.clientY]);
                }
            }

            _actionSelectionId = SetSelection(alive.ToArray(), COMBAT_SELECTION_COLOR);
        }
    }

    /// <summary>
    /// Resetting the id to 0 re-enables MakeWalkSelection and MakeCombatSelection.
    /// </summary>
    public void ClearActionSelection()
    {
        if (_actionSelectionId != 0)
        {
            ClearSelection(_actionSelectionId);
            _actionSelectionId = 0;
        }
    }

    /// <summary>
    /// A decayed entry removes its character. Every other entry must name a known character, or the
    /// dictionary lookup throws. A caption is created the first time a character's indicators
    /// arrive. With removeNotUpdated set, characters missing from the message are removed; the
    /// count check skips the scan when every character was updated.
    /// </summary>
    public void UpdateIndicators(List<CharacterIndicatorsMessage> newIndicators, bool removeNotUpdated)
    {
        var stillAlive = new HashSet<int>();
        foreach (var newIndicator in newIndicators)
        {
            if (newIndicator.Decayed ?? false)
            {
                RemoveCharacter(newIndicator.UserId);
                continue;
            }

            stillAlive.Add(newIndicator.UserId);

            var character = _characters[newIndicator.UserId];
            var wasEmpty = !character.Indicators.Initialized;
            character.Indicators.Assign(newIndicator);
            if (wasEmpty)
            {
                AddLifeManaDisplay(character);
            }
            // A dead selected target is replaced by the nearest living enemy.
            if (character == _selectedCharacter && character.Dead)
            {
                SelectNearestEnemy();
            }
        }

        if (removeNotUpdated && stillAlive.Count < _characters.Count)
        {
            var toRemove = new List<int>();
            // У тех, кто отсутствовал в списке апдейта, но есть в _characters, нужно 
            // отцепить капшен с жлобами
            foreach (var character in _characters.Values)
            {
                if (!stillAlive.Contains(character.UserId))
                {
                    toRemove.Add(character.UserId);
                }
            }
            // Removal happens after the scan, because RemoveCharacter edits _characters, which
            // can't change while it is being enumerated.
            foreach (var userId in toRemove)
            {
                RemoveCharacter(userId);
            }
        }
    }

    public void UpdateWear(int userId, List<InventorySlotMessage> slots, bool onlyWeapon)
    {
        WearEngine.UpdateWear(userId, slots, EPriority.HIGH, onlyWeapon);
    }

    public AbstractCharacter FindCharacterByGameObject(GameObject go)
    {
        foreach (var character in _characters.Values)
        {
            if (AbstractCharacter.IsCharacterGameObjectIdentical(character, go))
            {
                return character;
            }
        }
        return null;
    }

    public AnimationProcessor AnimationProcessor
    {
        // Created on first access.
        get { return _animationProcessor ?? (_animationProcessor = new AnimationProcessor()); }
    }

    public int RoundNum
    {
        get { return _roundNum; }
    }

    public int Time
    {
        get { return _roundTime; }
    }

    public RoundType RoundType
    {
        get { return _roundType; }
    }

    public PlayerCharacter MyCharacter
    {
        get
        {
            return _myCharacter;
        }
        set
        {
            // Raises CharacterSelectionEvent with the current selection, even though the selection
            // itself has not changed.
            _myCharacter = value;
            FireCharacterSelectionEvent();
        }
    }

    /// <summary>
    /// Compares cell references, so the coordinate must lie inside the grid. Unknown ids, including
    /// 0, give false.
    /// </summary>
    private bool IsCellInSelection(int id, OffsetCoord cellCoord)
    {
        if (_selections.ContainsKey(id))
        {
            var selectedCell = _cells[cellCoord.clientX, cellCoord.clientY];
            foreach (var gridCell in _selections[id].Cells)
            {
                if (gridCell == selectedCell)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool IsCellInActionSelection(OffsetCoord cellCoord)
    {
        return IsCellInSelection(_actionSelectionId, cellCoord);
    }

    public ButtonManager ButtonManager
    {
        get { return _buttonManager; }
    }

    public TimeUnitsManager TimeUnitsManager
    {
        get { return _timeUnitsManager; }
    }

    /// <summary>
    /// True once more than one non-bot character has been added.
    /// </summary>
    public bool IsPvp
    {
        get 
        {
            return PlayerCharacterCount > 1;
        }
    }

    /// <summary>
    /// A mask of 0 clears the effects; any other mask replaces the one stored for the user, if any.
    /// </summary>
    public void HangEffect(int userId, int effectMask)
    {
        if (effectMask == 0)
        {
            _characterStateEffects.Remove(userId);
            ReplaceEffectIcons(userId, 0);
        }
        else
        {
            _characterStateEffects[userId] = effectMask;
            ReplaceEffectIcons(userId, effectMask);
        }
    }

    /// <summary>
    /// Any existing child named Effects is destroyed first, so at most one icon object hangs on the
    /// character. Masks above 1 use the dizziness asset; other non-zero masks use the stun asset.
    /// The icon is placed one collider height above the character's position and named Effects so
    /// the next call can find it. Throws for users not in Characters.
    /// </summary>
    private void ReplaceEffectIcons(int userId, int effectMask)
    {
        var character = Characters[userId];
        var effects = character.FindRecursiveChildTransformByName("Effects");
        if (effects != null)
        {
            GameObject.Destroy(effects.gameObject);
        }

        if (effectMask != 0)
        {
            var go = (GameObject)GameObject.Instantiate(effectMask > 1 ? _dizzinessEffectAsset.MainAsset : _stunEffectAsset.MainAsset);
            go.name = "Effects";
            var position = character.position;
            var characterHeight = character.CharacterCollider.height;
            position.y += characterHeight;
            go.transform.position = position;
            character.MakeCharacterAsParentForGameObject(go, true);
            go.SetActive(true);
        }
    }

    /// <summary>
    /// Loads an effect bundle lazily from a resolved path on the first MainAsset access, then
    /// caches both the bundle and its main object.
    /// </summary>
    private class CombatEffectAsset
    {
        private GameObject _mainAsset;

        private AssetBundle _assetBundle;

        private readonly string _path;

        public CombatEffectAsset(string path)
        {
            _path = path;
        }

        public GameObject MainAsset
        {
            get
            {
                if (_assetBundle == null)
                {
                    _assetBundle = AssetBundle.LoadFromFile(AssetPathResolver.Instance.Resolve(_path));
                    _mainAsset = (GameObject) _assetBundle.mainAsset;
                }
                return _mainAsset;
            }
        }

        /// <summary>
        /// Unload(true) also destroys objects loaded from the bundle. Does nothing if the bundle
        /// was never loaded.
        /// </summary>
        public void Unload()
        {
            if (_assetBundle != null)
            {
                _assetBundle.Unload(true);
            }
        }
    }
}
