using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;

/// <summary>
/// Менеджер, управляющий одновременно хинтами рецептов и вещей
/// </summary>
public class ThingPrescriptionDescriptionManager : BaseDescriptionManager<int, object>
{
    /// <summary>
    /// A single request can be answered with either a thing or a recipe message, so both replies
    /// are listened for.
    /// </summary>
    protected override void SendGetDescriptionRequest(int key)
    {
        NetworkConnection.Instance.SendRequest(new GeneralThingHintRequest(key));
    }

    protected override int GetDescriptionKey(object msg)
    {
        GeneralThingInfoMessage thingInfo = msg as GeneralThingInfoMessage;
        // Anything that is not a thing message is treated as a recipe message; a third type would
        // throw an invalid cast.
        return thingInfo != null ? thingInfo.ThingId : ((GeneralPrescriptionInfoMessage) msg).ThingId;
    }

    /// <summary>
    /// Both response IDs feed the same handler, so whichever kind of reply arrives first completes
    /// the key.
    /// </summary>
    protected override void AddMessageListener()
    {
        NetworkConnection.Instance.AddMessageListener(ResponseConsts.GENERAL_THING_HINT_RESPONSE, OnResponseHandler);
        NetworkConnection.Instance.AddMessageListener(ResponseConsts.GENERAL_RECIPE_HINT_RESPONSE, OnResponseHandler);
    }

    protected override void RemoveMessageListener()
    {
        NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.GENERAL_THING_HINT_RESPONSE, OnResponseHandler);
        NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.GENERAL_RECIPE_HINT_RESPONSE, OnResponseHandler);
    }

    /// <summary>
    /// Id сообщения ответа сервера на запрос описания.
    /// Для ThingPrescriptionDescriptionManager не имеет значения.
    /// Обработка по условию написана в другом коде менеджера.
    /// </summary>
    protected override short ResponseId { get { return -1; } }
}
