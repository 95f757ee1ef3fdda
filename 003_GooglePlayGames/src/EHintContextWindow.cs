/// <summary>
/// Hint context windows, coded with explicit values from -100 down to -106.
/// </summary>
public enum EHintContextWindow {
    WINDOW_PUT_THINGS_IN_BOX = -100,
    WINDOW_PUT_THINGS_IN_CLAN_TREASURY=-101,
    WINDOW_PUT_CRISTALLS_IN_CLAN_TREASURY=-102,
    WINDOW_PUT_ON_MARKET=-103,
    WINDOW_INVENTORY=-104,
    DEFAULT_WINDOW_BY_LOCATION=-105,
    WINDOW_WITHOUT_ACTION=-106,
}
