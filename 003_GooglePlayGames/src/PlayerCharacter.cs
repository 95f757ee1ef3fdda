/*
 * Describes a player-controlled fighter: the weapons in both hands, the asset names of dressed
 * things by slot, and the avatar. Static helpers build asset bundle paths from race, gender and
 * slot, and they throw on values outside their switches. The instance GetBodyPart picks the
 * dressed thing's bundle for a slot, or the race's default part when the slot is empty. The
 * weapons drive the idle animation, the weapon game objects and the strike range.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerCharacter : AbstractCharacter
{
	private Weapon _leftHand;
	private Weapon _rightHand;

	private readonly Dictionary<ESlots.SlotType, string> _dressedThings =
		new Dictionary<ESlots.SlotType, string> ();

	public PlayerCharacter (int userId,
		string login,
		int team,
		EGender gender,
		ERaces race,
		string assetBundlePath,
		int level,
		string avatar)

		: base (userId, login, team, gender, (byte)race, assetBundlePath, level)
	{
		Avatar = avatar;
	}

	public string Avatar { get; private set; }

	public Weapon LeftHandWeapon {
		get {
			return _leftHand;
		}
		set {
			_leftHand = value;
		}
	}

	/// <summary>
	/// The left hand wins. A right-hand shield on its own leaves the default 0, and so do empty
	/// hands.
	/// </summary>
	public override int GetIdleAnimationId ()
	{
		int result = 0;
		if (LeftHandWeapon != null) {
			result = LeftHandWeapon.GetIdleAnimation ();
		} else if (RightHandWeapon != null) {
			if (RightHandWeapon.ThingSubType 
				!= EThingSubType.SHIELD) {

				result = RightHandWeapon.GetIdleAnimation ();
			}
		}
		return result;
	}

	public override GameObject[] LeftWeaponGameObject {
		get {
			return LeftHandWeapon != null ? LeftHandWeapon.WeaponGameObjects : null;
		}
	}

	public override GameObject[] RightWeaponGameObject {
		get {
			return RightHandWeapon != null ? RightHandWeapon.WeaponGameObjects : null;
		}
	}

	public Weapon RightHandWeapon {
		get {
			return _rightHand;
		}
		set {
			_rightHand = value;
		}
	}

	/// <summary>
	/// Example: elf, female, helmet slot and " cap " give
	/// "things/helms/cap_woman_elves.assetbundle"; the right hand slot and "axe" give
	/// "things/weapons/axe_right.assetbundle". An unknown slot throws from GetSlotFolderName before
	/// any suffix is added.
	/// </summary>
	public static string GetBodyPart (
		ERaces race,
		EGender gender,
		ESlots.SlotType slot,
		string thingAssetName)
	{
		string path = "things/" + GetSlotFolderName (slot) + "/" + thingAssetName.Trim ();
		switch (slot) {
		case ESlots.SlotType.RIGHTHANDSLOT:
			path += "_right";
			break;
		case ESlots.SlotType.LEFTHANDSLOT:
			path += "_left";
			break;
		default:
			path += "_" + GetGenderName (gender);
			break;
		}

		if (slot == ESlots.SlotType.HELMETSLOT) {
			path += "_" + GetRaceFolderName (race);
		}

		return path + ".assetbundle";
	}

	public string GetBodyPart (ESlots.SlotType slot)
	{
		string thingAssetName;
		// A missing entry or an empty name falls back to the default part, which is null for both
		// hand slots.
		if (DressedThings.TryGetValue (slot, out thingAssetName) && thingAssetName.Length > 0) {
			return GetBodyPart ((ERaces)Race, Gender, slot, thingAssetName);
		} else {
			return GetDefaultBodyPart ((ERaces)Race, Gender, slot);
		}
	}

	public static string GetSlotFolderName (ESlots.SlotType slotType)
	{
		switch (slotType) {
		case ESlots.SlotType.ARMORSLOT:
			return "armors";
		case ESlots.SlotType.BOOTSLOT:
			return "boots";
		case ESlots.SlotType.GLOVESLOT:
			return "gloves";
		case ESlots.SlotType.HELMETSLOT:
			return "helms";
		case ESlots.SlotType.KNEECAPSSLOT:
			return "kneecaps";
		case ESlots.SlotType.OVERSLEEVESLOT:
			return "oversleeves";
		case ESlots.SlotType.LEFTHANDSLOT:
		case ESlots.SlotType.RIGHTHANDSLOT:
			return "weapons";
		default:
			throw new Exception ("Invalid slot " + slotType);
		}
	}

	public static string GetRaceFolderName (ERaces race)
	{
		switch (race) {
		case ERaces.RACE_DWARF:
			return "gnome";
		case ERaces.RACE_ELF:
			return "elves";
		case ERaces.RACE_HUMAN:
			return "human";
		case ERaces.RACE_ORK:
			return "orc";
		case ERaces.RACE_TROLL:
			return "troll";
		case ERaces.RACE_VAMPIRE:
			return "vampire";
		default:
			throw new Exception ("Invalid race " + race);
		}
	}

	public static string GetGenderName (EGender gender)
	{
		switch (gender) {
		case EGender.MALE:
			return "man";
		case EGender.FEMALE:
			return "woman";
		default:
			throw new Exception ("Invalid gender " + gender);
		}
	}

	public static string GetDefaultBodyPart (
		ERaces race,
		EGender gender,
		ESlots.SlotType slot)
	{
		// The race is resolved first, so an unknown race throws even for slots that would return
		// null.
		string resultOnFailure = "characters/" + GetRaceFolderName (race) + "/parts/" + GetRaceFolderName (race) + "_";
		switch (slot) {
		case ESlots.SlotType.HELMETSLOT:
			return resultOnFailure + "head_" + GetGenderName (gender) + ".assetbundle";
		case ESlots.SlotType.ARMORSLOT:
			return resultOnFailure + "body_" + GetGenderName (gender) + ".assetbundle";
		case ESlots.SlotType.GLOVESLOT:
			return resultOnFailure + "hands_" + GetGenderName (gender) + ".assetbundle";
		case ESlots.SlotType.BOOTSLOT:
			return resultOnFailure + "feets_" + GetGenderName (gender) + ".assetbundle";
		case ESlots.SlotType.KNEECAPSSLOT:
			return resultOnFailure + "legs_" + GetGenderName (gender) + ".assetbundle";
		case ESlots.SlotType.OVERSLEEVESLOT:
			return resultOnFailure + "arms_" + GetGenderName (gender) + ".assetbundle";
		}
		return null;
	}

	public string GetDefaultBodyTextureName (ESlots.SlotType slot, string meshName)
	{
		String stringType;

		switch (slot) {
		case ESlots.SlotType.HELMETSLOT:
			stringType = "head_0001";
			break;
		case ESlots.SlotType.ARMORSLOT:
			stringType = "body_0001";
			break;
		case ESlots.SlotType.GLOVESLOT:
			stringType = "hands_0001";
			break;
		case ESlots.SlotType.BOOTSLOT:
			stringType = "feet_0001";
			break;
		case ESlots.SlotType.KNEECAPSSLOT:
			stringType = "legs_0001";
			break;
		case ESlots.SlotType.OVERSLEEVESLOT:
			stringType = "arm_0001";
			break;
		default:
			return null;
		}
			
		// Takes the last underscore and the two characters after it: for armor and mesh "body_02x"
		// the result is "body_0001_02_diffuse". A name with no underscore, or with fewer than two
		// characters after the last one, makes Substring throw.
		string variant = meshName.Substring( meshName.LastIndexOf("_", StringComparison.Ordinal), 3);

		stringType += variant + "_diffuse";

		return stringType;
	}


	public static string GetCharacterBase (ERaces race, EGender gender)
	{
		string characterBasePath = "characters/" + GetRaceFolderName (race) + "/" + GetRaceFolderName (race) + "_"
		                           + GetGenderName (gender) + "_characterbase.assetbundle";
		return characterBasePath;
	}

	public Dictionary<ESlots.SlotType, string> DressedThings {
		get {
			return _dressedThings;
		}
	}

	public override bool IsBot {
		get {
			return false;
		}
	}

	/// <summary>
	/// Built on each read from race and gender through GetCharacterBase, not stored.
	/// </summary>
	public override string AssetBundlePath {
		get {
			return GetCharacterBase ((ERaces)Race, Gender);
		}
	}

	/// <summary>
	/// Never below 1. The longer of the two hands' ranges wins, so hands with ranges 3 and 2 give
	/// 3.
	/// </summary>
	public int StrikeRange {
		get {
			int res = 1;
			if (_rightHand != null && _rightHand.Range > res) {
				res = _rightHand.Range;
			}
			if (_leftHand != null && _leftHand.Range > res) {
				res = _leftHand.Range;
			}
			return res;
		}
	}
}
