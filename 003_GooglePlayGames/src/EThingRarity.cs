/// <summary>
/// Item rarity tiers numbered 1 to 9; no member is 0, so default(EThingRarity) matches no tier.
/// </summary>
public enum EThingRarity {
	COMMON = 1,
	CRAFT = 2,
	RARE = 3,
	ART = 4,
	REWARD = 5,
	EPIC = 6,
	WARRIOR = 7,
	MYTHICAL = 8,
	QUEST = 9
}
