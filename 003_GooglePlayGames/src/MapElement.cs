/// <summary>
/// One element of a location map: scenery (Fighter 0) or a fighter model (bot or hero).
/// </summary>
public class MapElement
{
    public int ElementId { get; set; }

    /// <summary>
    /// Bundle path as the server sends it; the load controllers normalize it in place.
    /// </summary>
    public string Path { get; set; }

    public bool IsUnityElement { get; set; }

    public int Fighter { get; set; }

    public int IsBot { get; set; }

    public int Race { get; set; }

    public int Gender { get; set; }
}
