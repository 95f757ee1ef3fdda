/// <summary>
/// Combat map ids the tutorial compares with IUserData.MapId.
/// </summary>
public static class ECombatLocation
{
    public const int UNDERGROUND_COMBAT = 1003;
}
