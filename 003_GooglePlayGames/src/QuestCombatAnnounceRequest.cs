/*
 * Announces a quest combat; each GenerateMessage call returns a new empty message.
 */
using Transport.Messages.Common;

public class QuestCombatAnnounceRequest : BaseRequest
{
    public QuestCombatAnnounceRequest() : base(QUEST_COMBAT_ANNOUNCE_REQUEST)
    {
    }

    public override object GenerateMessage()
    {
        return new EmptyMessage();
    }
}
