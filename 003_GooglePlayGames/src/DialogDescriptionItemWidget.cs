
/*
 * Shows one item of a dialog description as an InteractiveIcon. Initialize sets the ids through
 * two overridable hooks, picks the icon, frame and counter by item type, and subscribes a click
 * handler. Only thing items react to clicks: they open a thing hint in the modal canvas and pass
 * OnHintDialogCreated on to it.
 */
using Transport.Messages.Common.Descriptions.Dialogs;

using UnityEngine;

public class DialogDescriptionItemWidget : MonoBehaviour, IWidget<DialogDescriptionItemMessage>, IWidget, IButtonView
{
    #region serialize fields

    [SerializeField]
    protected InteractiveIcon InteractiveIcon;

    #endregion

    #region interface
    #endregion

    #region events

    public event OnCreateHintDialog OnHintDialogCreated;

    #endregion

    /// <summary>
    /// Both id hooks return message.Id here. Subclasses can override them to give the widget and
    /// its icon different ids.
    /// </summary>
    protected virtual int GetInteractiveIconId(DialogDescriptionItemMessage message)
    {
        return message.Id;
    }

    protected virtual int GetWidgetId(DialogDescriptionItemMessage message)
    {
        return message.Id;
    }

    protected virtual void InteractiveIconClickHandle(EDialogDescriptionItemType itemType, int widgetId, int interactiveIconId)
    {
        switch (itemType)
        {
            case EDialogDescriptionItemType.ITEM_TYPE_THING:
                DependencyContainer.GetContainer().Resolve<ThingHintController>().ShowThingHint(widgetId, EThingContextWindow.WINDOW_WITHOUT_ACTION, null, null, hintDialogCreateHandler: OnHintDialogCreated, canvasType: ECanvasType.ModalWindow);
                break;
        }
    }

    public virtual void Initialize(DialogDescriptionItemMessage message)
    {
        Id = GetWidgetId(message);
        InteractiveIcon.Id = GetInteractiveIconId(message);

        switch ((EDialogDescriptionItemType)message.ItemType)
        {
            case EDialogDescriptionItemType.ITEM_TYPE_THING:
                InteractiveIcon.LoadThingImage(message.Image, (message.Thingsubtype != null) ? (EThingSubType?)message.Thingsubtype : null, message.Thinglevel, null);
                // Value is cast to int and so truncated: 2.9 shows 2, and 0.5 counts as zero and
                // hides the counter.
                if ((int)message.Value != 0)
                {
                    InteractiveIcon.SetCounter((int)message.Value, true);
                }
                else
                {
                    InteractiveIcon.SetCounter(0, false);
                }
                break;
            case EDialogDescriptionItemType.ITEM_TYPE_ENCHANTMENT:
                InteractiveIcon.SetIcon(AtlasUtils.GetStateSprite(EStateType.GlobalEnchantment, message.Id));
                // A null Frame falls back to the enum's zero value.
                InteractiveIcon.SetFrameImage(AtlasUtils.GetStateHighlightingSprite((EHighlightingType)message.Frame.GetValueOrDefault()));
                InteractiveIcon.SetCounter(0, false);
                break;
            case EDialogDescriptionItemType.ITEM_TYPE_PROFESSION:
                PrepareSimpleIcon(AtlasUtils.GetProfessionIcon(message.Id), message.Value, EHintType.PROFESSIONS, message.Id);
                break;
            case EDialogDescriptionItemType.ITEM_TYPE_CLAN_RATING:
                PrepareSimpleIcon(AtlasUtils.GetClanRatingIcon(), message.Value, EHintType.COMMON, 100);
                break;
            case EDialogDescriptionItemType.ITEM_TYPE_KARMA:
                PrepareSimpleIcon(AtlasUtils.GetKarmaIcon(), message.Value, EHintType.COMMON, 101);
                break;
        }

        // This runs after the switch, so a present Frame overrides the white frame set for simple
        // icons.
        if (message.Frame != null)
        {
            InteractiveIcon.SetFrameColor((EThingRarity)message.Frame);
        }

        // The handler captures this message's item type and the widget Id. A further Initialize
        // call adds a second handler rather than replacing this one.
        InteractiveIcon.ButtonClickEvent += (id) =>
        {
            InteractiveIconClickHandle((EDialogDescriptionItemType)message.ItemType, Id, id);
        };
    }

    private void PrepareSimpleIcon(Sprite icon, double value, EHintType hintType, int hintId)
    {
        InteractiveIcon.SetIcon(icon);
        InteractiveIcon.SetFrameColor(Color.white);
        // The format sections give an explicit sign and two decimals: 3.5 becomes "+3.50" and
        // -1.234 becomes "-1.23". Zero uses the first section and becomes "+0.00".
        InteractiveIcon.SetCounterAsText(value.ToString("+0.00;-0.00"));// format
        var hintHolder = InteractiveIcon.gameObject.AddComponent<HintHolder>();
        hintHolder.HintType = hintType;
        hintHolder.Id = hintId;
    }

    public int Id { get; private set; }

    #region publics
    #endregion
}
