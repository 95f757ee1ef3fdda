/// <summary>
/// Mutable holder for a location's background sound and its volume.
/// </summary>
public class LocationInfo
{
    public string BackgroundSound
    {
        get; set;
    }

    public float BgSoundVolume
    {
        get; set;
    }
}
