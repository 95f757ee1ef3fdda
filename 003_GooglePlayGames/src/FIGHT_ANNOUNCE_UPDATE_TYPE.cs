/// <summary>
/// Type of an announce or lobby update (FightAnnounce, GamersUpdateResponseMessage): 1 adds, any
/// other value removes.
/// </summary>
public static class FIGHT_ANNOUNCE_UPDATE_TYPE
{
    public const int ADD = 1;
}
