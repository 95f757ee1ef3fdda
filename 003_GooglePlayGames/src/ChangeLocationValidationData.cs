/// <summary>
/// Holds a location id that cannot change and an IsValid flag that handlers may reset after
/// construction.
/// </summary>
public class ChangeLocationValidationData
{
    private readonly int _locationId;

    public ChangeLocationValidationData(int locationId, bool isValid)
    {
        _locationId = locationId;
        IsValid = isValid;
    }

    public int LocationId { get { return _locationId; } }

    public bool IsValid { get; set; }
}
