/*
 * Read-only view over a GeneralThingInfoMessage, the counterpart of
 * GeneralPrescriptionInfoDescription; it passes message fields through and casts integer codes to
 * enums.
 */
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;

public class GeneralThingInfoDescription : IGeneralThingInfoDescription
{
    private readonly GeneralThingInfoMessage _message;

    public GeneralThingInfoDescription(GeneralThingInfoMessage message)
    {
        _message = message;
    }

    public GeneralThingInfoParamsMessage AddedParams
    {
        get { return _message.AddedParams;}
    }

    /// <summary>
    /// Exposes the message's Durability under the interface name MaxDurability.
    /// </summary>
    public int? MaxDurability
    {
        get { return _message.Durability; }
    }

    public string Image
    {
        get { return _message.Image; }
    }

    public int? Level
    {
        get { return _message.Level; }
    }

    public int? PreferableClassMask
    {
        get { return _message.PreferableClassMask; }
    }

    public EThingRarity Rarity
    {
        get { return (EThingRarity) _message.Rarity; }
    }

    public int? RecipeLootabilitygroup
    {
        get { return _message.RecipeLootabilitygroup; }
    }

    public int? RecipeMinProfValue
    {
        get { return _message.RecipeMinProfValue; }
    }

    public long? RemoveTime
    {
        get { return _message.RemoveTime; }
    }

    public EThingSubType ThingSubType
    {
        get { return (EThingSubType) _message.SubType; }
    }

    public int ThingId
    {
        get { return _message.ThingId; }
    }
}
