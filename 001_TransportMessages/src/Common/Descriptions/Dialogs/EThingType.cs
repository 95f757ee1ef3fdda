namespace Transport.Messages.Common.Descriptions.Dialogs
{
    /// <summary>
    /// DialogDescriptionItemMessage.ItemType of things shown in a dialog: loot is shown as a thing
    /// (ITEM_TYPE_THING, 3), with its image and hint.
    /// </summary>
    public enum EThingType
    {
        Loot = 3
    }
}
