/// <summary>
/// Says whether a spell is aimed at a character or a cell.
/// </summary>
public enum CastSpellTargetType
{
    CHARACTER = 1,
    CELL = 2
}
