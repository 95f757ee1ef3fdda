//константы из enum CDodge
public class DodgeConsts
{
	/// <summary>
	/// Codes run consecutively from 1 to 21 with no gaps or duplicates, so a new code needs an
	/// unused number to stay distinct.
	/// </summary>
	public const int DODGE_ATTACK_DODGE = 1;
	public const int DODGE_DEFENCE_DODGE = 2;
	public const int DODGE_MAGIC_DODGE = 3;
	public const int DODGE_COUNTER_DODGE = 4;
	public const int DODGE_CANNIBALISM = 5;
	public const int DODGE_IMBECILITY = 6;
	public const int DODGE_CHANGE_WEAPON = 7;
	public const int DODGE_FORCED_DODGE = 8;
	public const int DODGE_ADD_ATTACK_DODGE = 9;
	public const int DODGE_ADD_DEFENCE_DODGE = 10;
	/// <summary>
	/// Summon and race-prevention codes alternate: the summon codes are 11, 13 and 15, and the
	/// matching prevention codes are 12, 14 and 16.
	/// </summary>
	public const int DODGE_SUMMON_1 = 11;
	public const int DODGE_PREVENT_BY_RACE_1 = 12;
	public const int DODGE_SUMMON_2 = 13;
	public const int DODGE_PREVENT_BY_RACE_2 = 14;
	public const int DODGE_SUMMON_3 = 15;
	public const int DODGE_PREVENT_BY_RACE_3 = 16;
	public const int DODGE_GENERAL_SUMMON = 17;
	public const int DODGE_MUMMIFICATION = 18;
	public const int DODGE_CHANGE_RELICS = 19;
	public const int DODGE_HASTE = 20;
	public const int DODGE_STEADY_AIM = 21;
}
