/*
 * Builds request 0x6B to cancel an ability. The enum goes as its int value in a single-int message
 * built once.
 */
using Transport.Messages.Common.Single;
/// <summary>
/// 0x6B
/// </summary>
public class CancelAbilityRequest : BaseRequest
{
    private readonly SingleIntMessage _message;

    public CancelAbilityRequest(EAbility ability) : base(0x6B)
    {
        _message = new SingleIntMessage((int) ability);
    }
    
    public override object GenerateMessage() { return _message; }
}
