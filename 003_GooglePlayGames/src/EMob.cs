/// <summary>
/// Races of the monsters the tutorial looks for (AbstractCharacter.Race), ids of the same race
/// table as ERaces.
/// </summary>
public enum EMob
{
    UNDERGROUND_SKELETON_WARRIOR = 102
}
