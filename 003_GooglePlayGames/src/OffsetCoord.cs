/// <summary>
/// Hex cell position stored as zero-based client values, with server values exposed as the same
/// numbers plus one, so server (1,1) is client (0,0). The private constructor leaves the two
/// factories as the only way in, each naming which numbering it receives. Equals and GetHashCode
/// compare clientX and clientY by value, which lets HashSet and Contains in CellUtils match
/// separate instances; the setters are public, so a coordinate must not change while held in a set.
/// </summary>
public class OffsetCoord
{
    public int clientX
    {
        get;
        set;
    }

    public int clientY
    {
        get;
        set;
    }

    public int serverX
    {
        get
        {
            return clientX + 1;
        }
        set
        {
            clientX = value - 1;
        }
    }

    public int serverY
    {
        get
        {
            return clientY + 1;
        }
        set
        {
            clientY = value - 1;
        }
    }

    private OffsetCoord(int clientX, int clientY)
    {
        this.clientX = clientX;
        this.clientY = clientY;
    }

    public static OffsetCoord createByServerCoords(int serverX, int serverY)
    {
        return new OffsetCoord(serverX - 1, serverY - 1);
    }

    public static OffsetCoord createByClientCoords(int clientX, int clientY)
    {
        return new OffsetCoord(clientX, clientY);
    }

    public override string ToString()
    {
        return "clientX = " + clientX + ", clientY = " + clientY;
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj)) return false;
        if (ReferenceEquals(this, obj)) return true;
        if (obj.GetType() != GetType()) return false;
        return Equals((OffsetCoord) obj);
    }

    protected bool Equals(OffsetCoord other)
    {
        return clientX == other.clientX && clientY == other.clientY;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            return (clientX*397) ^ clientY;
        }
    }
}
