/// <summary>
/// Integer constants for things; callers get these values compiled in.
/// </summary>
public class ThingConsts {
  public const int HORN_OF_SUMMON = 20000;
  public const int UNLIMITED_THING_COUNT = 999;
  public const int GOLD_ORE_THING = 1100;
}
