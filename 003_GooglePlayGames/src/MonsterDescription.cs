/// <summary>
/// A monster guarding a combat vertex of the global map.
/// </summary>
public class MonsterDescription
{
    public int Race { get; set; }
}
