/// <summary>
/// Pairs a move target, fixed at construction, with a settable validity flag.
/// </summary>
public class MoveValidationData
{
    private readonly int _target;

	public MoveValidationData(int target)
	{
	    _target = target;
	}

    public bool IsValid { get; set; }

    public int Target
    {
        get { return _target; }
    }
}
