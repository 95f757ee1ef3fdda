/*
 * Caches recipe hint descriptions keyed by ThingId. It requests them with GeneralThingHintRequest,
 * the same request the thing manager sends, and takes replies on the recipe hint response id. The
 * base class handles callbacks and listener lifetime.
 */
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;

/// <summary>
/// Менеджер, управляющий хинтами рецептов
/// </summary>
public class PrescriptionDescriptionManager : BaseDescriptionManager<int, GeneralPrescriptionInfoMessage>
{
    protected override void SendGetDescriptionRequest(int key)
    {
        NetworkConnection.Instance.SendRequest(new GeneralThingHintRequest(key));
    }

    protected override int GetDescriptionKey(GeneralPrescriptionInfoMessage description)
    {
        return description.ThingId;
    }

    protected override short ResponseId
    {
        get
        {
            return ResponseConsts.GENERAL_RECIPE_HINT_RESPONSE;
        }
    }
}
