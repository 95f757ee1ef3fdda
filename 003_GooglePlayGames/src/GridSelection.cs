/*
 * Holds one highlight: the cells it covers and the color added to them.
 */
using UnityEngine;

public class GridSelection {
	public Color SelectionColor { get; set; }
	public Cell[] Cells { get; set; }
}
