/*
 * Mutable integer cube coordinate for hex cells; the converters keep x + y + z at zero.
 */
using UnityEngine;

public class CubeCoord
{
    public CubeCoord(int x, int y, int z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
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

    public int z
    {
        get;
        set;
    }
}
