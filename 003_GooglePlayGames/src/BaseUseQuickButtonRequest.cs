/*
 * Builds one UseQuickButtonRequestMessage in the constructor from button, round and target, and
 * adds server X and Y only when coord is non-null. GenerateMessage returns that same instance on
 * every call; subclasses only choose the request id.
 */
using System;
using Transport.Messages.Requests.Combat.Buttons;


public class BaseUseQuickButtonRequest : BaseRequest
{
    private readonly UseQuickButtonRequestMessage _message;

    public BaseUseQuickButtonRequest(Int16 id, int buttonId, int round, int target, OffsetCoord coord)
        : base(id)
    {
        _message = new UseQuickButtonRequestMessage(buttonId, round);
        _message.Target = target;
        if (coord != null)
        {
            _message.X = coord.serverX;
            _message.Y = coord.serverY;
        }
    }

    public override Object GenerateMessage()
    {
        return _message;
    }
}
