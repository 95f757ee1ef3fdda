/*
 * Cache keyed by thing id: SendGetDescriptionRequest asks the server, and each of the two listed
 * response ids is parsed into a thing or prescription view.
 */
using Transport.Messages.Requests;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;

/// <summary>
/// Менеджер общей информации о вещах, полученных с сервера
/// </summary>
public class GeneralThingInfoDescriptionManager : AbstractIntKeyCacheManager<IGeneralThingInfoDescription>
{
    protected override short[] GetResponseIds()
    {
        return new short[] { 385, 388 };
    }

    protected override void ParseResponse(object msg, out int key, out IGeneralThingInfoDescription value)
    {
        if (msg is GeneralThingInfoMessage)
        {
            value = new GeneralThingInfoDescription((GeneralThingInfoMessage) msg);
        }
        else
        {
            // Anything that is not a GeneralThingInfoMessage is cast to the prescription message,
            // which throws for any other type.
            value = new GeneralPrescriptionInfoDescription((GeneralPrescriptionInfoMessage) msg);
        }
        // The key is taken from the parsed message, not from the request.
        key = value.ThingId;
    }

    protected override void SendGetDescriptionRequest(int key)
    {
        NetworkConnection.Instance.SendRequest(new GeneralThingHintRequest(key));
    }
}
