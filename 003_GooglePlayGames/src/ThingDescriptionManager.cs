/*
 * Caches thing hint descriptions keyed by ThingId. It requests them with GeneralThingHintRequest
 * and takes replies on the thing hint response id. The base class handles callback dispatch and
 * adding and removing the listener.
 */
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;

/// <summary>
/// Менеджер, управляющий хинтами вещей
/// </summary>
public class ThingDescriptionManager : BaseDescriptionManager<int, GeneralThingInfoMessage>
{
    protected override void SendGetDescriptionRequest(int key)
    {
        NetworkConnection.Instance.SendRequest(new GeneralThingHintRequest(key));
    }

    protected override int GetDescriptionKey(GeneralThingInfoMessage description)
    {
        return description.ThingId;
    }

    protected override short ResponseId
    {
        get
        {
            return ResponseConsts.GENERAL_THING_HINT_RESPONSE;
        }
    }
}
