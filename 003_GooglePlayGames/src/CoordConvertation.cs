/*
 * Converts between odd-row offset coordinates and cube coordinates whose components sum to zero,
 * and snaps fractional cube positions to the nearest hex.
 */
using UnityEngine;

public class CoordConvertation
{
    public static CubeCoord ToCubeCoord(OffsetCoord coord)
    {
        return ToCubeCoord(coord.clientX, coord.clientY);
    }

    public static CubeCoord ToCubeCoord(int x, int y)
    {
        // (y - (y & 1)) / 2 is the floor of y/2, also for negative y; client (3,5) gives x = 1, z
        // = 5, y = -6.
        var x1 = x - (y - (y & 1)) / 2;
        var z = y;
        var y1 = -x1 - z;
        return new CubeCoord(x1, y1, z);
    }

    public static OffsetCoord ToOffsetCoord(CubeCoord coord)
    {
        var row = coord.x + (coord.z - (coord.z & 1)) / 2;
        var collumn = coord.z;
        return OffsetCoord.createByClientCoords(row, collumn);
    }

    public static CubeCoord HexRound(float x, float y, float z)
    {
        var rx = Mathf.Round(x);
        var ry = Mathf.Round(y);
        var rz = Mathf.Round(z);

        var dx = Mathf.Abs(rx - x);
        var dy = Mathf.Abs(ry - y);
        var dz = Mathf.Abs(rz - z);

        // The component with the largest rounding error is rebuilt from the other two, so the sum
        // stays zero.
        if (dx > dy && dx > dz)
        {
            rx = -ry - rz;
        }
        else if (dy > dz)
        {
            ry = -rx - rz;
        }
        else
        {
            rz = -rx - ry;
        }

        return new CubeCoord((int) rx, (int) ry, (int) rz);
    }

    public static CubeCoord AxialToCubeCoord(int q, int r)
    {
        return new CubeCoord(q, -q - r, r);
    }
}
