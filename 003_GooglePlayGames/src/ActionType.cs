/// <summary>
/// Enumerates kinds of combat action, numbered 1 to 6; value 0 is unnamed.
/// </summary>
public enum ActionType
{
  SPELL = 1,
  RIGHTHANDKICK = 2,
  LEFTHANDKICK = 3,
  WITHOUTHANDLE = 4,
  RIPOSTE = 5,
  THINGEFFECT = 6
}
