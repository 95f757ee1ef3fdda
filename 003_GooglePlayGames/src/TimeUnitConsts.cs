/// <summary>
/// Time unit budgets per turn and costs per action. At these values, a turn's 4 movement units
/// cover two cells at 2 each, or one spell cast at 4.
/// </summary>
public class TimeUnitConsts {
	
	public const int MOVEMENT_TIMEUNITS_PER_TURN = 4;
	public const int ACTION_TIMEUNITS_PER_TURN = 4;

	public const int MOVEMENT_TIMEUNITS_MOVE_PER_CELL = 2;
	public const int MOVEMENT_TIMEUNITS_CAST_SPELL = 4;

	public const int ACTION_TIMEUNITS_DRESSING = 4;
	public const int ACTION_TIMEUNITS_ONE_HAND_KICK = 2;
	public const int ACTION_TIMEUNITS_SHIELD_BLOCK = 1;
	public const int ACTION_TIMEUNITS_ONE_HAND_BLOCK = 2;
	public const int ACTION_TIMEUNITS_TWO_HAND_BLOCK = 2;
	public const int ACTION_TIMEUNITS_TWO_HAND_KICK = 4;
	public const int ACTION_TIMEUNITS_CAST_SPELL = 4;
}
