/// <summary>
/// Immutable edge holding a travel time and a terrain type, both fixed in the constructor.
/// </summary>
public class Edge
{
    private readonly int _time;
    private readonly int _terrainType;

    public Edge(int time, int terrainType)
    {
        _time = time;
        _terrainType = terrainType;
    }

    public int Time
    {
        get { return _time; }
    }

    public int TerrainType
    {
        get { return _terrainType; }
    }
}
