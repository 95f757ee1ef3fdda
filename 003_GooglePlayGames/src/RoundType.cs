/// <summary>
/// Round phases stored in a byte; UNKNOWN_ROUND is 0 and therefore the default.
/// </summary>
public enum RoundType : byte {
	UNKNOWN_ROUND = 0,
	WALK_ROUND = 1,
	COMBAT_ROUND = 2,
	CALCULATING_COMBAT = 3,
}
