/*
 * Describes one profession for display. Its id, icon, level counter and name come from a
 * profession list item, and Refresh derives a progress value and its maximum from the item's level
 * ranges.
 */
using Transport.Messages.Common.List;
using Transport.Messages.Responses.User.Professions;
using UnityEngine;

public class ProfessionDescriptionData : IconWithDescriptionData
{
    private bool _professionPresent;
    private double _currentIndicatorValue;
    private int _maxIndicatorValue;

    public ProfessionDescriptionData(int id, Sprite icon, int counter, bool forceShowCounter, string label)
        : base(id, icon, counter, forceShowCounter, label)
    {
    }

    /// <summary>
    /// The counter passed to the base is clamped to 0 for non-positive levels. The six listed
    /// abilities report non-integer progress through IsIntValue and all others integer progress;
    /// Refresh then fills the indicator values.
    /// </summary>
    public ProfessionDescriptionData(UserProfessionListResponseMessageItem item)
        : base(item.ProfessionId, AtlasUtils.GetProfessionIcon(item.ProfessionId), item.CurrentLevel > 0 ? item.CurrentLevel : 0, true, ResourceStrings.GetProfessionName((EAbility)item.ProfessionId))
    {
        switch ((EAbility)item.ProfessionId)
        {
            case EAbility.Demonology:
            case EAbility.Inquisition:
            case EAbility.Hunter:
            case EAbility.Alchemy:
            case EAbility.Tanning:
            case EAbility.Blacksmith:
                IsIntValue = false;
                break;
            default:
                IsIntValue = true;
                break;
        }
        Refresh(item);
    }

    public void Refresh(UserProfessionListResponseMessageItem item)
    {
        _professionPresent = item.CurrentLevel > 0;
        // Counter takes the raw level here, without the clamp the constructor applies.
        Counter = item.CurrentLevel;
        // When the level is 0 or less, the indicator values are left as they were.
        if (ProfessionPresent)
        {
            ThreeIntMessage current = UserMenuProfessionsModel.GetCurrentIndicatorForItem(item);
            if (current != null)
            {
                // Values are made relative to the range start: with Value2 100, Value3 250 and
                // CurrentValue 130, the maximum is 150 and the current value is 30.
                int valueBase = current.Value2;
                _maxIndicatorValue = current.Value3 - valueBase;
                _currentIndicatorValue = (item.CurrentValue ?? 0) - valueBase;
            }
            else
            {
                // Without a matching range the level itself is the progress, except for profession
                // id 12, which uses CurrentValue.
                _maxIndicatorValue = item.MaxLevel;
                _currentIndicatorValue = item.ProfessionId != 12 ? item.CurrentLevel : (item.CurrentValue ?? 0);
            }
        }
    }

    public bool ProfessionPresent { get { return _professionPresent; } }

    public double CurrentIndicatorValue { get { return _currentIndicatorValue; } }

    public int MaxIndicatorValue { get { return _maxIndicatorValue; } }

    public bool IsIntValue { get; private set; }
}
