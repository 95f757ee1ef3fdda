/*
 * Builds the same enchantment-group hint layout as the modal dialog, but as a plain component
 * filled by calling SetData. It shows the group caption and icon, then one row per hint item with
 * its action lines and one copy of the row per expiration time, all appended under this transform.
 */
using Transport.Messages.Responses.User.Enchantments;
using UnityEngine;
using UnityEngine.UI;

public class GlobalEnchantmentHintPanel : MonoBehaviour
{
    /// <summary>
    /// Divisors for splitting a remaining time in seconds into days, hours and minutes.
    /// </summary>
    private const int SecondsInDay = 86400;
    private const int SecondsInHour = 3600;
    private const int SecondsInMinute = 60;

    [SerializeField] protected Text Caption = null;
    [SerializeField] protected EnchantmentsPanelItem IconPanel = null;
    [SerializeField] protected GameObject ItemGroupPrefab = null;
    [SerializeField] protected GameObject ActionPrefab = null;

    public void SetData(EnchantmentHintByGroupResponseMessage data)
    {
        Caption.text = ResourceStrings.GetGlobalEnchantmentGroupName(data.Id);

        Sprite iconSprite = AtlasUtils.GetStateSprite(EStateType.GlobalEnchantment, data.Id);
        Sprite frameSprite = AtlasUtils.GetStateHighlightingSprite((EHighlightingType)data.Frame);

        IconPanel.Data = new SimpleEnchantmentData(iconSprite, frameSprite);

        foreach (var hintItem in data.Items)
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

                // Actions without a value keep only their caption. Otherwise a plus is added for
                // positive values, a percent sign when Percent is set, and the color follows the
                // sign; zero counts as negative.
                if (hintAction.Value.HasValue)
                {
                    enchantmentAction.Value.text = (hintAction.Value > 0 ? "+" : string.Empty) + hintAction.Value + (hintAction.Percent ? "%" : string.Empty);
                    enchantmentAction.Value.color = hintAction.Value > 0 ? ColorConsts.PositiveParamColor : ColorConsts.NegativeParamColor;
                }
            }

            // The first time labels the freshly built row. Every later time duplicates the current
            // row, actions included, and rewrites only the expiration label, so three times give
            // three rows. An empty Times list leaves the prefab's label untouched.
            bool firstItem = true;
            foreach (long time in hintItem.Times)
            {
                if (!firstItem)
                {
                    itemGroup = Instantiate(itemGroup);
                    itemGroup.transform.SetParent(transform, false);
                }
                // For example, 3700 seconds gives 0 days, 1 hour and 1 minute; the day part is
                // omitted and the text becomes hours then minutes. The hour part is omitted only
                // when days and hours are both zero, while minutes always appear.
                long remainedDays = time / SecondsInDay;
                long seconrsLast = time % SecondsInDay;
                long remainedHours = seconrsLast / SecondsInHour;
                seconrsLast %= SecondsInHour;
                long remainedMinutes = seconrsLast / SecondsInMinute;
                itemGroup.GetComponent<GlobalEnchantmentItem>().ExpirationText.text = (remainedDays == 0 ? string.Empty : remainedDays + ResourceStrings.GetString("time.days") + " ")
                    + ((remainedDays == 0 && remainedHours == 0) ? string.Empty : remainedHours + ResourceStrings.GetString("time.hours") + " ")
                    + remainedMinutes + ResourceStrings.GetString("time.minutes");
                firstItem = false;
            }
        }
    }
}
