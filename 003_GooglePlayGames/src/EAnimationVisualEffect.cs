/// <summary>
/// Visual effects a combat animation can show, numbered 1 to 12.
/// </summary>
public enum EAnimationVisualEffect
{
  CRITICAL_HIT = 1,
  EVADE = 2,
  ACTIVATE_DODGE = 3,
  BLOCK = 4,
  SHIELD_BLOCK = 5,
  DEFLECT_ARROWS = 6,
  PARRY = 7,
  SPELL = 8,
  DRINK = 9,
  THROW = 10,
  ACTIVATE_SKILL = 11,
  UVOROT = 12
}
