/*
 * Quick-button request with the USE_QUICK_SLOT_REQUEST id; the message fields and the null-coord
 * handling come entirely from BaseUseQuickButtonRequest.
 */
using Transport.Messages.Requests.Combat.Buttons;


public class UseQuickSlotRequest: BaseUseQuickButtonRequest
{
    public UseQuickSlotRequest(int buttonId, int round, int target, OffsetCoord coord)
        : base(USE_QUICK_SLOT_REQUEST, buttonId, round, target, coord)
    {
    }
}
