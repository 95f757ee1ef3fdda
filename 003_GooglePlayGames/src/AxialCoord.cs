using UnityEngine;

/// <summary>
/// Holds an axial pair. It is a plain class, so it can be created with new.
/// </summary>
public class AxialCoord
{
    public AxialCoord(int x, int y)
    {
        this.x = x;
        this.y = y;
    }
    public int x
    {
        get;
        set;
    }
    public int y
    {
        get;
        set;
    }
}
