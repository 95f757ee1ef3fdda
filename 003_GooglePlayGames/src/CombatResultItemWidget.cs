/*
 * Shows one item from a combat result dialog as an interactive icon. Initialize branches on the
 * item type. Things get a loaded image, an optional counter and a click handler that opens a thing
 * hint without actions. Enchantments get atlas sprites and a hidden counter. Other types only hide
 * the counter. For every type, a present Frame value then sets the frame's rarity color.
 */
using System;
using Transport.Messages.Common.Descriptions.Dialogs;
using UnityDI;
using UnityEngine;

/// <summary>
/// Вещь в результах боя
/// </summary>
public class CombatResultItemWidget : InteractiveIcon, IButtonView, IWidget<DialogDescriptionItemMessage>
{
    /// <summary>
    /// Receives each hint dialog this widget opens, passed as a MonoBehaviour; the value is null
    /// when the dialog is not one.
    /// </summary>
    public Action<MonoBehaviour> HintDialogCreatedEvent;

    public void Initialize(DialogDescriptionItemMessage message)
    {
        Id = message.Id;
        switch ((EDialogDescriptionItemType) message.ItemType)
        {
            case EDialogDescriptionItemType.ITEM_TYPE_THING:

                ButtonClickEvent += (int id) =>
                    {
                        // ThingHintController is resolved from the container at click time, not
                        // during Initialize.
                        DependencyContainer.GetContainer().Resolve<ThingHintController>().ShowThingHint(id,
                            EThingContextWindow.WINDOW_WITHOUT_ACTION, null, null, null, OnHintDialogCreated);
                    };

                LoadThingImage(message.Image, (EThingSubType?)message.Thingsubtype, message.Thinglevel,
                    null);
                // A zero Value hides the counter rather than showing 0.
                if (message.Value != 0)
                {
                    SetCounter((int)message.Value, true);
                }
                else
                {
                    SetCounter(0, false);
                }
                break;

            case EDialogDescriptionItemType.ITEM_TYPE_ENCHANTMENT:

                IconImage.sprite = AtlasUtils.GetStateSprite(EStateType.GlobalEnchantment, message.Id);
                // When Frame is null, the highlighting type falls back to 0.
                FrameImage.sprite = AtlasUtils.GetStateHighlightingSprite((EHighlightingType)message.Frame.GetValueOrDefault());
                SetCounter(0, false);
                break;
            default:
                SetCounter(0, false);
                break;
        }

        if (message.Frame != null)
            SetFrameColor((EThingRarity)message.Frame.Value);
    }

    private void OnHintDialogCreated(IDialog dialog)
    {
        if (HintDialogCreatedEvent != null)
            HintDialogCreatedEvent(dialog as MonoBehaviour);
    }

    int IButtonView.Id
    {
        get { return Id; }
    }
}
