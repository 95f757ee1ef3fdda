/// <summary>
/// Options the server keeps for the player, taken from the user info message.
/// </summary>
public class UserSettings
{
    public bool MoveBydoubleclick { get; set; }

    public bool PhaseAutocomplete { get; set; }

    public bool ShowClanMsg { get; set; }

    public bool ShowCommonMsg { get; set; }

    public bool ShowHint { get; set; }

    public bool ShowInfoMsg { get; set; }

    public bool ShowPrivateMsg { get; set; }

    public bool ShowSysMsg { get; set; }
}
