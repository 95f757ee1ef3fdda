/// <summary>
/// Body parts that can be targeted, numbered 1 to 5.
/// </summary>
public enum TargetBody {
	Head = 1, Body = 2, LeftHand = 3, RightHand = 4, Legs = 5
}
