/// <summary>
/// Two unit kinds, 1 and 2; 0 is not a member.
/// </summary>
public enum ETimeUnitsType
{
	// Îá˙çŕňĺëüíűĺ ĺäčíčöű
	MOVEMENT = 1,
	// Äîďîëíčňĺëüíűĺ ĺäčíčöű
	ACTION = 2
}
