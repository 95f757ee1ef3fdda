/*
 * Asks for an action effect description identified by button type, button id and target. The
 * EQuickButtonType value is cast to int, and each GenerateMessage call builds a new message with
 * the three values in constructor order.
 */
using Transport.Messages.Requests.Combat.Buttons;

public class GetActionEffectDescriptionRequest : BaseRequest
{
    private EQuickButtonType buttonType;
    private int buttonId;
    private int targetId;

	public GetActionEffectDescriptionRequest(EQuickButtonType buttonType, int buttonId, int targetId) : base(GET_ACTION_EFFECT_DESCRIPTION_REQUEST)
	{
        this.buttonType = buttonType;
        this.buttonId = buttonId;
        this.targetId = targetId;
	}

    public override object GenerateMessage()
    {
        return new GetActionEffectDescriptionRequestMessage((int)buttonType, buttonId, targetId);
    }
}
