/// <summary>
/// Attack sources; the numbering skips 2: Spell is 1, right hand 3, left hand 4.
/// </summary>
public enum KickActionType {
	Spell = 1, RightHand = 3, LeftHand = 4
}
