/*
 * Asks under code 0x5D to learn an ability, sending the enum's int value in a single-int message
 * built once.
 */
using Transport.Messages.Common.Single;
/// <summary>
/// 0x5D
/// </summary>
public class StudyAbilityRequest : BaseRequest
{
    private readonly SingleIntMessage _message;

    public StudyAbilityRequest(EAbility ability) : base(0x5D)
    {
        _message = new SingleIntMessage((int)ability);
    }

    public override object GenerateMessage() { return _message; }
}
