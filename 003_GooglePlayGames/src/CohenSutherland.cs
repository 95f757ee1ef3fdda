using UnityEngine;

public class CohenResult
{
    public Vector3 intersectionPoint { get; set; }
    public float angle { get; set; }
}

public class CohenSutherland
{
    private const byte INSIDE = 0; // 0000
    private const byte LEFT = 1; // 0001
    private const byte RIGHT = 2; // 0010
    private const byte BOTTOM = 4; // 0100
    private const byte TOP = 8; // 1000

    private static byte ComputeOutCode(Rect extents, double x, double y)
    {
        byte code = INSIDE; // initialised as being inside of [[clip window]]

        // Left/right and top/bottom are exclusive, so a code sets at most one bit of each pair.
        if (x < extents.xMin) // to the left of clip window
            code |= LEFT;
        else if (x > extents.xMax) // to the right of clip window
            code |= RIGHT;
        if (y < extents.yMin) // below the clip window
            code |= BOTTOM;
        else if (y > extents.yMax) // above the clip window
            code |= TOP;

        return code;
    }

    /// <summary>
    /// Only x and y are used; p0.z and p1.z are ignored.
    /// </summary>
    public static CohenResult CohenSutherlandLineClip(Rect extents, Vector3 p0, Vector3 p1)
    {
        var x0 = p0.x;
        var y0 = p0.y;
        var x1 = p1.x;
        var y1 = p1.y;

        // compute outcodes for P0, P1, and whatever point lies outside the clip rectangle
        var outcode0 = ComputeOutCode(extents, x0, y0);
        var outcode1 = ComputeOutCode(extents, x1, y1);
        var pointInside = false;

        while (true)
        {
            byte outcodeOut = 0;

            // Both codes zero means the whole remaining segment is inside.
            if ((outcode0 | outcode1) == 0)
            {
                pointInside = true;
                break;
            }

            // Both endpoints outside the same side means no part can cross the rectangle, so the
            // method returns null.
            if ((outcode0 & outcode1) != 0)
            {
                break;
            }
            else
            {
                // failed both tests, so calculate the line segment to clip
                // from an outside point to an intersection with clip edge
                float x, y;

                // At least one endpoint is outside the clip rectangle; pick it.
                outcodeOut = outcode0 != 0 ? outcode0 : outcode1;

                // Now find the intersection point;
                // use formulas:
                //   slope = (y1 - y0) / (x1 - x0)
                //   x = x0 + (1 / slope) * (ym - y0), where ym is yMin or yMax
                //   y = y0 + slope * (xm - x0), where xm is xMin or xMax
                // No need to worry about divide-by-zero because, in each case, the
                // outcode bit being tested guarantees the denominator is non-zero
                if ((outcodeOut & TOP) != 0)
                { // point is above the clip window
                    x = x0 + (x1 - x0) * (extents.yMax - y0) / (y1 - y0);
                    y = extents.yMax;
                }
                else if ((outcodeOut & BOTTOM) != 0)
                { // point is below the clip window
                    x = x0 + (x1 - x0) * (extents.yMin - y0) / (y1 - y0);
                    y = extents.yMin;
                }
                else if ((outcodeOut & RIGHT) != 0)
                {  // point is to the right of clip window
                    y = y0 + (y1 - y0) * (extents.xMax - x0) / (x1 - x0);
                    x = extents.xMax;
                }
                else if ((outcodeOut & LEFT) != 0)
                {   // point is to the left of clip window
                    y = y0 + (y1 - y0) * (extents.xMin - x0) / (x1 - x0);
                    x = extents.xMin;
                }
                else
                {
                    x = float.NaN;
                    y = float.NaN;
                }

                // Now we move outside point to intersection point to clip
                // and get ready for next pass.
                if (outcodeOut == outcode0)
                {
                    x0 = x; y0 = y;
                    outcode0 = ComputeOutCode(extents, x0, y0);
                }
                else
                {
                    x1 = x; y1 = y;
                    outcode1 = ComputeOutCode(extents, x1, y1);
                }
            }
        }

        if(pointInside)
        {
            var result = new CohenResult();
            // Only the clipped p0 is returned, and its z is always 0 because only x and y are
            // clipped.
            result.intersectionPoint = new Vector3(x0, y0);
            result.angle = 0;

            x0 = p0.x - p1.x;
            y0 = p0.y - p1.y;

            // Angle is measured from p1 toward p0 (p0 - p1), in degrees within [0, 360); for
            // example p0=(0,0), p1=(1,1) gives -1,-1, so 180+45=225. Coincident points fall in the
            // first branch and give 90.
            if (x0 >= 0 && y0 >= 0) result.angle = x0 != 0 ? Mathf.Atan(y0 / x0) * Mathf.Rad2Deg : 90;
            else if (x0 < 0 && y0 >= 0) result.angle = x0 != 0 ? 180 + Mathf.Atan(y0 / x0) * Mathf.Rad2Deg : 90;
            else if (x0 >= 0 && y0 < 0) result.angle = x0 != 0 ? 360 + Mathf.Atan(y0 / x0) * Mathf.Rad2Deg : 270;
            else if (x0 < 0 && y0 < 0) result.angle = x0 != 0 ? 180 + Mathf.Atan(y0 / x0) * Mathf.Rad2Deg : 270;

            return result;
        }

        return null;
    }
}
