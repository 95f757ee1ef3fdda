/// <summary>
/// World-map node without content of its own: a save point, road or exit.
/// </summary>
public class SimpleVertex : GlobalMapVertex
{
    private readonly EGlobalMapVertexType _vertexType;

    public SimpleVertex(int id, int locationId, EGlobalMapVertexType vertexType)
    {
        this.Id = id;
        this.LocationId = locationId;
        _vertexType = vertexType;
    }

    public override EGlobalMapVertexType VertexType
    {
        get { return _vertexType; }
    }
}
