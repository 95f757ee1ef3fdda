/// <summary>
/// One map cell in server coordinates (from 1) and the element lying on it.
/// </summary>
public class MapPart
{
    public MapPart(int elementId, int x, int y)
    {
        ElementId = elementId;
        X = x;
        Y = y;
    }

    public int ElementId { get; private set; }

    public int X { get; private set; }

    public int Y { get; private set; }
}
