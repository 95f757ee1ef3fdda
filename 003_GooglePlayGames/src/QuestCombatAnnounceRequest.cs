using Transport.Messages.Common;

public class QuestCombatAnnounceRequest : BaseRequest
{
    public QuestCombatAnnounceRequest() : base(NetProtocol.Type.quest_combat_announce_request)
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
