using UnityEngine;

/// <summary>
/// Holds an axial pair. Because it derives from MonoBehaviour, Unity does not support creating it
/// with new.
/// </summary>
public class AxialCoord : MonoBehaviour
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
