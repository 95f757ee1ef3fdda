/// <summary>
/// Item subtypes with explicit ids from 1 to 56, covering armour slots, weapons, recipes, usable
/// things, mounts and other items. Ids are not grouped by kind: rideable animals sit at 23–27,
/// 43–52 and 56, and weapons are spread across several ranges. A check by kind therefore has to
/// list members rather than test a numeric range.
/// </summary>
public enum EThingSubType {
	HELMET = 1,
	NECKLACE = 2,
	ARMOR = 3,
	GLOVE = 4,
	OVERSLEEVE = 5,
	BELT = 6,
	RING = 7,
	SPEAR_TWO_HAND_SPLIT = 8,
	AXE_TWO_HAND = 9,
	KNEECAPS = 10,
	BOOT = 11,
	SWORD_ONE_HAND_CUT = 12,
	DAGGER = 13,
	BOW = 14,
	SHIELD = 15,
	CHANGE_LIFE_THING = 16,
	LOOT_THING = 17,
	NON_COMBAT_USED_THING = 18,
	RECIPE_ALCHEMY = 19,
	RECIPE_TANNER = 20,
	RECIPE_BLACKSMITH = 21,
	TELEPORT_RUNE = 22,
	RIDEABLE_ANIMAL_1 = 23,
	RIDEABLE_ANIMAL_2 = 24,
	RIDEABLE_ANIMAL_3 = 25,
	RIDEABLE_ANIMAL_4 = 26,
	RIDEABLE_ANIMAL_5 = 27,
	SHIP = 28,
	ILLUMINATING_EQUIPMENT = 29,
	STAFF = 30,
	HAMMER_ONE_HAND = 31,
	HAMMER_TWO_HAND = 32,
	AXE_ONE_HAND = 33,
	SWORD_ONE_HAND_SPLIT = 34,
	SWORD_TWO_HAND = 35,
	SPEAR_TWO_HAND_CUT = 36,
	WAND = 37,
	KNUCKLEDUSTER = 38,
	THROW_DAGGER = 39,
	RELIQUIAE = 40,
	PRESENT = 41,
	/// <summary>
	/// Fills id 42 between PRESENT (41) and RIDEABLE_ANIMAL_6 (43), so the numbering has no gap.
	/// </summary>
	NOT_USED_ID_PLACEHOLDER1 = 42,
	RIDEABLE_ANIMAL_6 = 43,
	RIDEABLE_ANIMAL_7 = 44,
	RIDEABLE_ANIMAL_8 = 45,
	RIDEABLE_ANIMAL_9 = 46,
	RIDEABLE_ANIMAL_10 = 47,
	RIDEABLE_ANIMAL_11 = 48,
	RIDEABLE_ANIMAL_12 = 49,
	RIDEABLE_ANIMAL_13 = 50,
	RIDEABLE_ANIMAL_14 = 51,
	RIDEABLE_ANIMAL_15 = 52,
	OPTICS = 53,
	COMBAT_USED_THING = 54,
	EARING = 55,
	RIDEABLE_ANIMAL_16 = 56
}
