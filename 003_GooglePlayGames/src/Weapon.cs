/*
 * Describes one equipped weapon: its inventory id, its subtype, its reach and the scene objects
 * that show it. The subtype is fixed at construction and picks the idle animation and the hand
 * type.
 */
using System;
using UnityEngine;

public class Weapon
{
	private GameObject[] _weaponGameObjects;

	private int range;
	private EThingSubType thingSubType;
	private readonly int _inventoryId;

	public Weapon (int inventoryId, int range, EThingSubType thingSubType)
	{
		this.range = range;
		this.thingSubType = thingSubType;
		_inventoryId = inventoryId;
	}

	public GameObject DefaultGameObject {
		get {
			// Null when no objects are set; an empty array makes the indexer throw.
			return _weaponGameObjects != null ? _weaponGameObjects [0] : null;
		}
	}

	public GameObject[] WeaponGameObjects {
		get {
			return _weaponGameObjects;
		}
		set {
			_weaponGameObjects = value;
		}
	}

	public int Range {
		get {
			return range;
		}
		set {
			range = value;
		}
	}

	public EThingSubType ThingSubType {
		get {
			return thingSubType;
		}
	}

	/// <summary>
	/// Two-handed hammers, swords and axes share 2, and both spear kinds share 5. One-handed kinds
	/// and any subtype not listed give 0.
	/// </summary>
	public int GetIdleAnimation ()
	{
		switch (thingSubType) {
		case EThingSubType.HAMMER_ONE_HAND:
		case EThingSubType.AXE_ONE_HAND:
		case EThingSubType.SWORD_ONE_HAND_SPLIT:
		case EThingSubType.WAND:
		case EThingSubType.SWORD_ONE_HAND_CUT:
		case EThingSubType.DAGGER:
			return 0;
		case EThingSubType.HAMMER_TWO_HAND:
		case EThingSubType.SWORD_TWO_HAND:
		case EThingSubType.AXE_TWO_HAND:
			return 2;
		case EThingSubType.BOW:
			return 3;
		case EThingSubType.SHIELD:
			return 4;
		case EThingSubType.SPEAR_TWO_HAND_CUT:
		case EThingSubType.SPEAR_TWO_HAND_SPLIT:
			return 5;
		case EThingSubType.STAFF:
			return 6;
		}
		return 0;
	}

	public EHandType GetHandType ()
	{
		return ThingsHelper.GetHandType (thingSubType);
	}

	public int InventoryId {
		get {
			return _inventoryId;
		}
	}
}
