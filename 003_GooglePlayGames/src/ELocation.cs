/// <summary>
/// Location ids the tutorial compares with IUserData.CurrentLocationId; the server uses the same
/// ids. Location 2 is the town square with the blacksmith and the underground gate.
/// </summary>
public static class ELocation
{
    public const int BLACK_SMITH = 2;
    public const int TAVERN = 13;
    public const int UNDERGROUND_MAP = 1000;
    public const int UNDERGROUND_EXIT = 1001;
}
