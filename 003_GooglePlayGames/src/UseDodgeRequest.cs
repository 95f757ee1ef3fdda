/*
 * Quick-button request with the USE_DODGE_REQUEST id; all payload building is inherited from
 * BaseUseQuickButtonRequest.
 */
using Transport.Messages.Requests.Combat.Buttons;


public class UseDodgeRequest: BaseUseQuickButtonRequest
{
    public UseDodgeRequest(int buttonId, int round, int target, OffsetCoord coord)
        : base(USE_DODGE_REQUEST, buttonId, round, target, coord)
    {
    }
}
