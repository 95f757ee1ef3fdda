using Transport.Messages.Requests.Quest.Dialog;

/// <summary>
/// Запрос на диалог с НПС 
/// 0xF4
/// </summary>
public class QuestDialogRequest : BaseRequest
{
    private readonly QuestDialogRequestMessage _message;

    //id нпс с которым идет диалог
    public QuestDialogRequest(int npcId, int fid, EForwardType forwardType, int questId) : base(0xF4)
    {
        // Argument order must be npcId, fid, forwardType, then questId.
        _message = new QuestDialogRequestMessage(npcId, fid, (int)forwardType, questId);
    }
    public override object GenerateMessage() { return _message; }
}
