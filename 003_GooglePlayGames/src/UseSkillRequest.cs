/*
 * Quick-button request with the USE_SKILL_REQUEST id; all payload building is inherited from
 * BaseUseQuickButtonRequest.
 */
using Transport.Messages.Requests.Combat.Buttons;


public class UseSkillRequest: BaseUseQuickButtonRequest
{
    public UseSkillRequest(int buttonId, int round, int target, OffsetCoord coord)
        : base(USE_SKILL_REQUEST, buttonId, round, target, coord)
    {
    }
}
