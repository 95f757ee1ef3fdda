using Transport.Messages.Common;

public class StartTeamCombatRequest : BaseRequest {

    public StartTeamCombatRequest() : base(NetProtocol.Type.start_combat_request)
    {
    }

    /// <summary>
    /// A new empty body on every call.
    /// </summary>
    public override object GenerateMessage()
    {
        return new EmptyMessage();
    }
}
