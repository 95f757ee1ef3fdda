/// <summary>
/// Three distinct integer phase codes, numbered 1 to 3, shared as constants.
/// </summary>
public class PhaseConsts
{
    public const int PHASE_MOVE = 1;

    public const int PHASE_COMBAT = 2;

    public const int PHASE_ANY = 3;
}
