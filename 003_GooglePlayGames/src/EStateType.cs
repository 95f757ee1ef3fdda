/// <summary>
/// Values run 1 to 8; 0 is not a member, so an unset field names none.
/// </summary>
public enum EStateType
{
	// Ńîîňâĺňńňâóĺň Enchantment
	Enchantment = 1,
	// Ńîîňâĺňńňâóĺň ActiveAbility
	ActiveAbility = 2,
	// Ńîîňâĺňńňâóĺň AbilityEffect
	AbilityEffect = 3,
	// Ńîîňâĺňńňâóĺň ActiveDodge
	ActiveDodge = 4,
	// Ńîîňâĺňńňâóĺň DodgeEffect
	DodgeEffect = 5,
	// Ńîîňâĺňńňâóĺň Aura
	Aura = 6,
	// Ńîîňâĺňńňâóĺň UseThingEffect
	UseThingEffect = 7,
	// Ńîîňâĺňńňâóĺň GlobalEnchantment
	GlobalEnchantment = 8
}
