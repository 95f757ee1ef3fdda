/*
 * Hex-grid geometry for odd-row offset cells: neighbours, a grid distance, discs of coordinates,
 * facing angles, and conversion between cells and positions on the XZ plane, where odd rows shift
 * half a cell in X and rows advance toward negative Z. Most methods pass through cube coordinates
 * via CoordConvertation, and pixelToOffset inverts offsetToPixelInLocalSpace by rounding.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HexUtils
{
    /// <summary>
    /// The six unit steps in cube space, each summing to zero; the row index is the direction for
    /// getNeighbor, and direction d matches angle 90 - 60d modulo 360 in getRotationAngleToCoord.
    /// </summary>
    private static int[,] CUBE_NEIGHBORS = new[,]
    {
        {1, -1, 0}, {1, 0, -1}, {0, 1, -1},
        {-1, 1, 0}, {-1, 0, 1}, {0, -1, 1},
    };

    public static Vector3 offsetToPixelInWordSpace(Transform hexGridTransform, OffsetCoord coord)
    {
        Vector3 p1 = offsetToPixelInLocalSpace(coord);
        var p = hexGridTransform.transform.TransformPoint(p1);
        return p;
    }

    public static Vector3 offsetToPixelInLocalSpace(OffsetCoord coord)
    {
        // With HEX_SIZE 1, client (2,1) lands at x = √3 · 2.5 ≈ 4.33 and z = -1.5.
        float x = MathConsts.HEX_SIZE*Mathf.Sqrt(3)*(coord.clientX + 0.5f*(coord.clientY & 1));
        float z = -MathConsts.HEX_SIZE*3/2*coord.clientY;
        return new Vector3(x, 0, z);
    }

    public static OffsetCoord pixelToOffset(Vector3 coordInMeshCoords)
    {
        var tileCoord = coordInMeshCoords;
        tileCoord.z = -tileCoord.z;
        // Fractional axial q and r come from the flipped position; s = -q - r goes in the middle
        // slot so HexRound receives them in cube x, y, z order.
        var tileQ = (1f/3*Mathf.Sqrt(3)*tileCoord.x - 1f/3*tileCoord.z)/MathConsts.HEX_SIZE;
        var tileR = (2f/3*tileCoord.z)/MathConsts.HEX_SIZE;
        var focusQ = tileQ;
        var focusR = tileR;
        var focusS = - focusQ - focusR;

        var cubeRoundCoord = CoordConvertation.HexRound(focusQ, focusS, focusR);
        var offsetCoord = CoordConvertation.ToOffsetCoord(cubeRoundCoord);

        return offsetCoord;

    }

    public static int range(OffsetCoord c1, OffsetCoord c2)
        //10 ставить максимальное значение int. иначе получается что в дефолтном состоянии там выбор 0
        {
        // Works on one-based server coordinates, so the parity test below sees serverY.
        int a1 = c1.serverX;
        int b1 = c1.serverY;
        int a2 = c2.serverX;
        int b2 = c2.serverY;
        var abs_dx = Math.Abs(a2 - a1);
        var abs_dy = Math.Abs(b2 - b1);
        int garantWays;
        if (a2 >= a1)
        {
            garantWays = Math.Abs((b2 - b1)/2);
        }
        else
        {
            garantWays = Math.Abs(b2 - b1) - Math.Abs((b2 - b1)/2);
        }
        var result4 = Math.Abs(abs_dx - abs_dy); // часть движения как по квадрату, когда точка одна четная другая нет
        if (b1/2*2 == b1)
        {
            garantWays = Math.Abs(b2 - b1) - garantWays; // если точка в четной строке
        }

        var InCubesStep = abs_dx > abs_dy ? abs_dy : abs_dx;
        // общая длинна пути до шага на 2 в кубовой системе координат на размер клетки должна быть развернута горизонтально
        var InCubesGarantStep = (InCubesStep - garantWays)*2;
        // высота дает гарантированный шаг + все шаги которые внутри гарантированных увеличивают путь на 2
        if (InCubesGarantStep < 0) // путь пересекает углы и дает гарантированных шагов по другому
        {
            InCubesGarantStep = 0; // гарантированных шагов нет
            garantWays = InCubesStep;
        }


        var result3 = (InCubesStep > 0) ? InCubesGarantStep + garantWays : 0;
        var result2 = result3 + result4;
        // Example: server (1,1) to (2,1) has dx 1, dy 0, no cube steps and result4 1, so 1 is
        // returned; equal coordinates sum to 0 and return Int32.MaxValue.
        return result2 != 0 ? result2 : Int32.MaxValue;
    }

    public static List<OffsetCoord> getRoundRange(OffsetCoord centerCoord, int radius)
    {
        var centerCube = CoordConvertation.ToCubeCoord(centerCoord);
        var coords = new List<OffsetCoord>();
        // Every cube offset with all three components within radius; the y bounds keep dz in
        // range. The disc holds 3r(r+1)+1 coordinates, 19 for radius 2, including the center and
        // possibly off-board ones; a negative radius gives none.
        for (int dx = -radius; dx <= radius; dx++)
        {
            var y1 = Math.Max(-radius, -dx - radius);
            var y2 = Math.Min(radius, -dx + radius);
            for (int dy = y1; dy <= y2; dy++)
            {
                int dz = -dx - dy;
                var result = new CubeCoord(centerCube.x + dx, centerCube.y + dy, centerCube.z + dz);
                var point = CoordConvertation.ToOffsetCoord(result);
                coords.Add(point);
            }
        }
        return coords;
    }

    public static OffsetCoord getNeighbor(OffsetCoord coord, int direction)
    {
        // Inlines the offset-to-cube step; only x and z move because y follows from them. Client
        // (2,1) in direction 0 becomes (3,1); direction must be 0 to 5.
        var x = coord.clientX - (coord.clientY - (coord.clientY & 1)) / 2;
        var z = coord.clientY;

        x += CUBE_NEIGHBORS[direction, 0];
        z += CUBE_NEIGHBORS[direction, 2];

        var row = x + (z - (z & 1)) / 2;
        var collumn = z;

        return OffsetCoord.createByClientCoords(row, collumn);
    }


    public static int getRotationAngleToCoord(OffsetCoord currentCoord, OffsetCoord endCoord)
    {
        var currentCube = CoordConvertation.ToCubeCoord(currentCoord);
        var endCube = CoordConvertation.ToCubeCoord(endCoord);

        // Adjacent targets map to 30..330 degrees in 60-degree steps; anything else, including the
        // same cell, yields 0.
        int result = 0;
        int relativeX = endCube.x - currentCube.x;
        int relativeY = endCube.y - currentCube.y;
        int relativeZ = endCube.z - currentCube.z;

        if (relativeX == 1 && relativeY == 0 && relativeZ == -1)
        {
            result = 30;
        } else if (relativeX == 1 && relativeY == -1 && relativeZ == 0)
        {
            result = 90;
        } else if (relativeX == 0 && relativeY == -1 && relativeZ == 1)
        {
            result = 150;
        } else if (relativeX == -1 && relativeY == 0 && relativeZ == 1)
        {
            result = 210;
        } else if (relativeX == -1 && relativeY == 1 && relativeZ == 0)
        {
            result = 270;
        } else if (relativeX == 0 && relativeY == 1 && relativeZ == -1)
        {
            result = 330;
        }
        return result;
    }
}
