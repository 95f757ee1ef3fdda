/*
 * Read-only view over a GeneralPrescriptionInfoMessage for the shared IGeneralThingInfoDescription
 * interface, created by GeneralThingInfoDescriptionManager. Each property reads the wrapped
 * message on every access instead of copying it, and integer codes are cast to enums.
 */
using System.Collections.Generic;

using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;

public class GeneralPrescriptionInfoDescription : IGeneralThingInfoDescription
{
    private readonly GeneralPrescriptionInfoMessage _message;

    public GeneralPrescriptionInfoDescription(GeneralPrescriptionInfoMessage message)
    {
        _message = message;
    }

    public List<GeneralPrescriptionInfoComponentMessage> Components
    {
        get { return _message.Components; }
    }

    public string Image
    {
        get { return _message.Image; }
    }

    public float Price
    {
        get { return _message.Price; }
    }

    public int Profession
    {
        get { return _message.Profession; }
    }

    public int ProfessionValue
    {
        get { return _message.ProfessionValue; }
    }

    /// <summary>
    /// The cast is unchecked, so an undefined code yields an unnamed EThingRarity value.
    /// </summary>
    public EThingRarity Rarity
    {
        get { return (EThingRarity) _message.Rarity; }
    }

    public long? RemoveTime
    {
        get { return _message.RemoveTime; }
    }

    public int ResultThingCount
    {
        get { return _message.ResultThingCount; }
    }

    public int ResultThingId
    {
        get { return _message.ResultThingId; }
    }

    public string ResultThingImage
    {
        get { return _message.ResultThingImage; }
    }

    public int ResultThingLevel
    {
        get { return _message.ResultThingLevel; }
    }

    public EThingRarity ResultThingRarity
    {
        get { return (EThingRarity)_message.ResultThingRarity; }
    }

    public EThingSubType ResultThingSubtype
    {
        get { return (EThingSubType) _message.ResultThingSubtype; }
    }

    public EThingSubType ThingSubType
    {
        get { return (EThingSubType) _message.SubType; }
    }

    public int SuccessPercent
    {
        get { return _message.SuccessPercent; }
    }

    public int ThingId
    {
        get { return _message.ThingId; }
    }

    /// <summary>
    /// Always null for this type, unlike GeneralThingInfoDescription, which reads it from its
    /// message.
    /// </summary>
    public int? Level
    {
        get { return null; }
    }

    /// <summary>
    /// Also always null, so callers of the interface must handle a missing durability.
    /// </summary>
    public int? MaxDurability
    {
        get { return null; }
    }
}
