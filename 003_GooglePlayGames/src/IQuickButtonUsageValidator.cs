/// <summary>
/// Checks whether a quick button can be used at a hex cell.
/// </summary>
public interface IQuickButtonUsageValidator
{
	EQuickButtonValidationResult Validate(IUserData userData, IQuickButton button, OffsetCoord hexCoord);
}
