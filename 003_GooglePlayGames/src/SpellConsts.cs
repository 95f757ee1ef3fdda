/// <summary>
/// Numeric spell ids. Declaration order does not follow the values, which run from 10 to 82 with
/// gaps, and all thirteen ids are distinct.
/// </summary>
public class SpellConsts
{

	public const int SPELL_MAGIC_ARROW = 10;
    public const int SPELL_CHAIN_LIGHTHING = 12;
    public const int SPELL_LIGHTHING = 13;
    public const int SPELL_HEAL = 14;
    public const int SPELL_BALL_LIGHTNING = 35;
	public const int SPELL_FIRE_STRIKE = 26;
    public const int SPELL_FIREBALL = 16;
	public const int SPELL_MAGIC_STRIKE = 82;
    public const int SPELL_ACID_ARROW = 17;
    public const int SPELL_STONE_SKIN  = 18;
    public const int SPELL_DRAIN_LIFE  =  11;
    public const int SPELL_ANKHEG  =  64;
    public const int SPELL_MANA_SHIELD = 19;
}
