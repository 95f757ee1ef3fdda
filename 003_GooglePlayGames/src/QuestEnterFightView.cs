/// <summary>
/// Quest fight list view whose create button fires an empty quest-combat announce request.
/// </summary>
public class QuestEnterFightView : BaseEnterfightView
{
    public override void OnCreateButtonClick()
    {
        FireAnnounceCreatedEvent(new QuestCombatAnnounceRequest());
    }
}
