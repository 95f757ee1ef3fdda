/// <summary>
/// Adds no members; a separate AbstractEnterFightController type that the chaotic fight initializer
/// resolves.
/// </summary>
public class ChaoticEnterFightController : AbstractEnterFightController {}
