/// <summary>
/// Adds no members; a separate AbstractEnterFightController type that the quest fight initializer
/// resolves.
/// </summary>
public class QuestEnterFightController : AbstractEnterFightController {}
