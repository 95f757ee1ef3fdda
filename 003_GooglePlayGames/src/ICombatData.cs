/*
 * Contract through which controllers reach combat scene state. It covers the hex map (MapSize,
 * Cells, passable cells, map elements by id) and characters keyed by id, which can be added,
 * removed or found from a GameObject. Cell highlights are created and cleared through int handles.
 * Round state (RoundNum, Time, RoundType) sits next to StartNewRound and NewRoundEvent. Movement,
 * teleport, effect, indicator and wear calls update characters, and events tell listeners about
 * moves, cell invalidation, character changes and new rounds.
 */
using System.Collections.Generic;
using Transport.Messages.Common.User.Wear;
using Transport.Messages.Responses.Combat;
using UnityEngine;


/// <summary>
/// Интерфейс для доступа контроллеров к некоторой информации о сцене локации, такой как перемещения и цели юнитов, размеры карты и т.д.
/// </summary>
public interface ICombatData
{
	int MapSize { get; set; }
	AbstractCharacter SelectedCharacter { get; set; }

	/// <summary>
	/// Adds a cell, given by its offset coordinate, to the passable set.
	/// </summary>
	void AddPassableCell(OffsetCoord coord);
	Cell[,] Cells { get; }
	/// <summary>
	/// The int returned here is the value that ClearSelection takes. radius sets the spread around
	/// coord, and the two flags say whether occupied cells and the centre cell are included.
	/// </summary>
	int SetSelection(OffsetCoord coord, int radius, Color color, bool includeOccupied, bool includeCenter);
	void ClearSelection(int selection);
	MapElement GetElement(int elementId);
	AbstractCharacter GetCharacter(int id);
	void AddCharacter(AbstractCharacter character);
	void RemoveCharacter(int characterId);
	string GetLogin(int characterId);
	Dictionary<string, AssetData> CharacterAssets { get; set; }
	Dictionary<int, MapElement> Elements { get; set; }
	/// <summary>
	/// Characters is get-only, unlike Elements and CharacterAssets; the interface changes it
	/// through AddCharacter and RemoveCharacter.
	/// </summary>
	Dictionary<int, AbstractCharacter> Characters { get; }
	Color WalkSelectionColor { get; set; }


	/// <summary>
	/// RoundNum, Time and RoundType have only getters, so this server response is the interface's
	/// way to begin a new round.
	/// </summary>
	void StartNewRound(NewRoundResponseMessage newRoundResponse);
	int RoundNum { get; }
	int Time { get; }
	RoundType RoundType { get; }
	PlayerCharacter MyCharacter { get; set; }
	/// <summary>
	/// The walk and combat selections are cleared through ClearActionSelection and queried through
	/// IsCellInActionSelection.
	/// </summary>
	void MakeWalkSelection();
	void MakeCombatSelection();
	void ClearActionSelection();
	void CharacterMoved(int characterId, OffsetCoord target, bool decreaseAp);
	void MakeTeleportParticles(int characterId);
	void CharacterTeleported(int characterId, OffsetCoord target);
	void HangEffect(int userId, int effectMask);

	void UpdateIndicators(List<CharacterIndicatorsMessage> newIndicators, bool removeNotUpdated);
	bool IsCellInActionSelection(OffsetCoord cellCoord);
	/// <summary>
	/// Resolves a scene GameObject back to its AbstractCharacter, the reverse of the id lookups.
	/// </summary>
	AbstractCharacter FindCharacterByGameObject(GameObject go);
	AnimationProcessor AnimationProcessor { get; }
	ButtonManager ButtonManager { get; }
	TimeUnitsManager TimeUnitsManager { get; }
	bool IsPvp { get; }

	bool IsAlly(int userId);

	/// <summary>
	/// Событие - после завершения движения юнита по соте
	/// </summary>
	event SingleCellEventHandler CelltoMoveSelectedEvent;
	/// <summary>
	/// Событие - должны быть инвалидированы (перетесселированы) все сота.
	/// </summary>
	event InvalidateCellsEventHandler InvalidateCellsEvent;
	event CharacterEventHandler CharacterAddedEvent;
	event CharacterEventHandler CharacterRemovedEvent;
	event CharacterEventHandler CharacterSelectionEvent;
	event NewRoundEventHandler NewRoundEvent;


	/// <summary>
	/// Tears down this combat data; IUserDataState exposes this object as CombatData.
	/// </summary>
	void Destroy();

	/// <summary>
	/// Returns the life, mana and energy caption display for a user id.
	/// </summary>
	LifeManaEnergyDisplay GetCharacterCaption(int userId);

	/// <summary>
	/// Applies inventory slot messages to a user's displayed gear; onlyWeapon is passed as a flag.
	/// </summary>
	void UpdateWear(int userId, List<InventorySlotMessage> slots, bool onlyWeapon);
}

/// <summary>
/// Handler given the array of cells to invalidate; this is the type of InvalidateCellsEvent.
/// </summary>
public delegate void InvalidateCellsEventHandler(Cell[] cells);
/// <summary>
/// Handler given the RoundType of a new round; this is the type of NewRoundEvent.
/// </summary>
public delegate void NewRoundEventHandler(RoundType roundType);
