using System;


/// <summary>
/// Swipe flags: Horizontal 3 is Left|Right, Vertical 20 is Up 4|Down 16, and All 23 covers all
/// four.
/// </summary>
[Flags]
public enum TKSwipeDirection
{
	Left = 1,
	Right = 2,
	Up = 4,
	Down = 16,
	Horizontal = 3,
	Vertical = 20,
	All = 23
}
