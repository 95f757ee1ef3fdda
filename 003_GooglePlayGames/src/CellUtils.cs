/*
 * Finds board cells around a hex cell in a two-dimensional array indexed [clientX, clientY], where
 * null entries are holes. getSimpleRoundRange filters the geometric disc from HexUtils down to
 * existing, unoccupied cells other than the center. getRoundRange floods outward ring by ring
 * through passable neighbours, so holes, and occupied cells unless included, lengthen the way
 * around them. Both test cells with isPassableCoord.
 */
using System;
using System.Collections.Generic;

public class CellUtils
{
    public static bool isPassableCoord(Cell[,] cells, OffsetCoord coord, bool includeOccupied)
    {
        // Both axes are bounded by the first dimension, so the array is treated as square.
        int b = cells.GetLength(0);

        if (coord.clientX >= 0 && coord.clientX < b && coord.clientY >= 0 && coord.clientY < b)
        {
            Cell cell = cells[coord.clientX, coord.clientY];
            if (cell != null)
            {
                if (cell.occupiedBy == null || includeOccupied)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public static List<Cell> getSimpleRoundRange(Cell[,] cells, OffsetCoord centerCoord, int radius)
    {
        List<OffsetCoord> coords = HexUtils.getRoundRange(centerCoord, radius);

        var cellList = new List<Cell>();

        foreach (var coord in coords)
        {
            if (isPassableCoord(cells, coord, false) && !cellList.Contains(cells[coord.clientX, coord.clientY]) && !coord.Equals(centerCoord))
            {
                cellList.Add(cells[coord.clientX, coord.clientY]);
            }
        }
        return cellList;
    }

    public static List<Cell> getRoundRange(Cell[,] cells, OffsetCoord centerCoord, int radius, bool includeOccupied, bool includeCenter)
    {
        List<Cell> cellList = new List<Cell>();

        // With radius 0 and no center wanted, the loop below never runs and the list comes back
        // empty.
        if (radius == 0 && includeCenter)
        {
            if (isPassableCoord(cells, centerCoord, includeOccupied))
            {
                cellList.Add(cells[centerCoord.clientX, centerCoord.clientY]);
            }
            return cellList;
        }

        var visited = new HashSet<OffsetCoord>();

        // A center marked visited up front is never entered again from a neighbour; otherwise it
        // may be reached back from a neighbour and is filtered out below.
        if (includeCenter)
        {
            visited.Add(centerCoord);
        }

        List<OffsetCoord> fringes = new List<OffsetCoord>(25);
        fringes.Add(centerCoord);
        List<OffsetCoord> fringes2 = new List<OffsetCoord>(25);

        // Each pass grows the fringe by one step, so after radius passes visited holds the
        // passable cells within radius steps; on an open board radius 1 with the center gives 7
        // cells.
        for (int k = 1; k <= radius; k++)
        {
            for (int i = 0; i < fringes.Count; i++) 
            {
                var coord = fringes[i];
                for (int j = 0; j < 6; j++)
                {
                    var neighbour = HexUtils.getNeighbor(coord, j);
                    if (!visited.Contains(neighbour) && isPassableCoord(cells, neighbour, includeOccupied))
                    {
                        visited.Add(neighbour);
                        fringes2.Add(neighbour);
                    }
                }
            }
            var fr = fringes;
            fringes = fringes2;
            fringes2 = fr;
            fringes2.Clear();
        }

        foreach (var coord in visited)
        {
            if (!cellList.Contains(cells[coord.clientX, coord.clientY]))
            {
                if (includeCenter || !coord.Equals(centerCoord))
                {
                    cellList.Add(cells[coord.clientX, coord.clientY]);
                }
            }
        }

        return cellList;
    }

}
