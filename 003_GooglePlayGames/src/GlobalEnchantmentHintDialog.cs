/*
 * Modal dialog that turns an enchantment-group hint response into UI. It shows a caption and icon
 * for the group, then builds one row per hint item with an action line per action and an
 * expiration label per time entry. Rows are appended under the dialog's own transform in response
 * order.
 */
using Transport.Messages.Responses.User.Enchantments;
using UnityEngine;
using UnityEngine.UI;

public class GlobalEnchantmentHintDialog : BaseModalDialog<EnchantmentHintByGroupResponseMessage>
{
    [SerializeField] protected Text Caption = null;
    [SerializeField] protected EnchantmentsPanelItem IconPanel = null;
    [SerializeField] protected GameObject ItemGroupPrefab = null;
    [SerializeField] protected GameObject ActionPrefab = null;

    protected override void InitializeDialog(EnchantmentHintByGroupResponseMessage dialogParams)
    {
        Caption.text = ResourceStrings.GetGlobalEnchantmentGroupName(dialogParams.Id);

        Sprite iconSprite = AtlasUtils.GetStateSprite(EStateType.GlobalEnchantment, dialogParams.Id);
        Sprite frameSprite = AtlasUtils.GetStateHighlightingSprite((EHighlightingType)dialogParams.Frame);

        IconPanel.Data = new SimpleEnchantmentData(iconSprite, frameSprite);

        foreach (var hintItem in dialogParams.Items)
        {
            GameObject itemGroup = Instantiate(ItemGroupPrefab);
            itemGroup.transform.SetParent(transform, false);
            Transform actionsGroup = itemGroup.GetComponent<GlobalEnchantmentItem>().ActionsGroup.transform;

            foreach (EnchantmentHintAction hintAction in hintItem.Actions)
            {
                GameObject action = Instantiate(ActionPrefab);
                action.transform.SetParent(actionsGroup, false);
                GlobalEnchantmentAction enchantmentAction = action.GetComponent<GlobalEnchantmentAction>();
                enchantmentAction.Caption.text = ResourceStrings.GetGlobalEnchantmentActionName(hintAction.Id);

                // Actions without a value keep only their caption. Positive values get a leading
                // plus and the positive color, while zero and negatives get the negative color;
                // for example, 15 with Percent shows +15% and -3 shows -3.
                if (hintAction.Value.HasValue)
                {
                    enchantmentAction.Value.text = (hintAction.Value > 0 ? "+" : string.Empty) + hintAction.Value + (hintAction.Percent ? "%" : string.Empty);
                    enchantmentAction.Value.color = hintAction.Value > 0 ? ColorConsts.PositiveParamColor : ColorConsts.NegativeParamColor;
                }
            }

            // The first time entry labels the row just built. Each later entry clones the current
            // row, including its action lines, and overwrites the expiration text. With no times,
            // the row keeps the prefab's expiration text.
            bool firstItem = true;
            foreach (long time in hintItem.Times)
            {
                if (!firstItem)
                {
                    itemGroup = Instantiate(itemGroup);
                    itemGroup.transform.SetParent(transform, false);
                }
                // Seconds are split into days, hours and minutes, and leftover seconds are
                // dropped. For example, 90061 gives 1 day, 1 hour, 1 minute. Days are hidden when
                // zero, and hours are hidden only when days are zero too.
                long remainedDays = time / 86400;
                long seconrsLast = time % 86400;
                long remainedHours = seconrsLast / 3600;
                seconrsLast %= 3600;
                long remainedMinutes = seconrsLast / 60;
                itemGroup.GetComponent<GlobalEnchantmentItem>().ExpirationText.text = (remainedDays == 0 ? string.Empty : remainedDays + ResourceStrings.GetString("time.days") + " ")
                    + ((remainedDays == 0 && remainedHours == 0) ? string.Empty : remainedHours + ResourceStrings.GetString("time.hours") + " ")
                    + remainedMinutes + ResourceStrings.GetString("time.minutes");
                firstItem = false;
            }
        }
    }
}
