/*
 * Holds a cell's color (black at first), vertex offset and occupying character.
 */
using UnityEngine;

public class Cell
{

    public Cell()
	{
        CellColor = new Color(0f, 0f, 0f);
	}

    public Color CellColor { get; set; }
    public int VertexOffset { get; set; }
    public AbstractCharacter occupiedBy { get; set; }
}
