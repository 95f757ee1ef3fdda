/*
 * Starts a team combat; each GenerateMessage call returns a new empty message.
 */
using Transport.Messages.Common;

public class StartTeamCombatRequest : BaseRequest {

    public StartTeamCombatRequest() : base(START_TEAMCOMBAT_REQUEST)
    {
    }

    public override object GenerateMessage()
    {
        return new EmptyMessage();
    }
}
