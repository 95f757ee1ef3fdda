/// <summary>
/// Tutorial state indexes returned by ITutorialState.GetNextStateIndex; the index of a state is the
/// number in its class name.
/// </summary>
public static class ETutorialStateType
{
    /// <summary>
    /// TutorialState61: the tavern NPC's quest that leads to the blacksmith's side quest.
    /// </summary>
    public const short PRE_BLACKSMITH_SIDE_END = 61;
    /// <summary>
    /// Past every state: the tutorial is over.
    /// </summary>
    public const short LAST_STATE = short.MaxValue;
}
