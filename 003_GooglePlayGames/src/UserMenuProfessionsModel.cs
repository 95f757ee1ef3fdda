/*
 * Builds the profession menu from the server's profession list. Initialize creates one
 * ProfessionDescriptionData per profession, groups them by their selector-button tab in
 * profession-id order, and indexes the raw items by ability. UpdateProfessionLevel later changes a
 * stored item's level and refreshes the matching display entry, keeping the raw item and its
 * description in step. Clear empties both maps and marks the model uninitialized.
 */
using System.Collections.Generic;
using Transport.Messages.Common.List;
using Transport.Messages.Responses.User.Professions;

public class UserMenuProfessionsModel
{
    private readonly IDictionary<EAbility, UserProfessionListResponseMessageItem> _professions = new Dictionary<EAbility, UserProfessionListResponseMessageItem>();
    private readonly IDictionary<EUserMenuProfessionSelectionButton, IList<ProfessionDescriptionData>> _tabsContent = new Dictionary<EUserMenuProfessionSelectionButton, IList<ProfessionDescriptionData>>();

    public bool Initialized { get; private set; }

    public void Initialize(UserProfessionListResponseMessage professions)
    {
        Clear();
        // Sorts the message's own list in place, which fixes the order inside each tab.
        professions.Items.Sort((item1, item2) => item1.ProfessionId - item2.ProfessionId);
        foreach (UserProfessionListResponseMessageItem profession in professions.Items)
        {
            ProfessionDescriptionData tabsButton = new ProfessionDescriptionData(profession);
            IList<ProfessionDescriptionData> contentList;
            EUserMenuProfessionSelectionButton button = (EUserMenuProfessionSelectionButton)profession.SelectorButton;
            if (_tabsContent.TryGetValue(button, out contentList))
            {
                contentList.Add(tabsButton);
            }
            else
            {
                contentList = new List<ProfessionDescriptionData>{tabsButton};
                _tabsContent.Add(button, contentList);
            }
            // A repeated profession id makes Add throw, leaving the model partly filled with
            // Initialized false.
            _professions.Add((EAbility)profession.ProfessionId, profession);
        }
        Initialized = true;
    }

    public void Clear()
    {
        _tabsContent.Clear();
        _professions.Clear();
        Initialized = false;
    }

    public IList<ProfessionDescriptionData> GetList(EUserMenuProfessionSelectionButton button)
    {
        IList<ProfessionDescriptionData> result;
        // An unknown tab yields a new empty list that is not stored, so adding to it does not
        // change the model.
        return _tabsContent.TryGetValue(button, out result) ? result : new List<ProfessionDescriptionData>();
    }

    public UserProfessionListResponseMessageItem GetProfessionInfo(EAbility ability)
    {
        UserProfessionListResponseMessageItem result;
        return _professions.TryGetValue(ability, out result) ? result : null;
    }

    /// <summary>
    /// Returns the first level range whose Value1 equals the item's current level, or null when
    /// none matches.
    /// </summary>
    public static ThreeIntMessage GetCurrentIndicatorForItem(UserProfessionListResponseMessageItem item)
    {
        foreach (ThreeIntMessage threeIntMessage in item.LevelRanges)
        {
            if (threeIntMessage.Value1 == item.CurrentLevel)
            {
                return threeIntMessage;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns null when the ability is unknown or no entry in its tab has that id. A level of 0 or
    /// less also zeroes CurrentValue. The entry's Refresh then keeps its earlier indicator values,
    /// because the profession counts as absent.
    /// </summary>
    public ProfessionDescriptionData UpdateProfessionLevel(EAbility ability, int newLevel)
    {
        UserProfessionListResponseMessageItem profession;
        if (_professions.TryGetValue(ability, out profession))
        {
            profession.CurrentLevel = newLevel;
            if (newLevel <= 0)
            {
                profession.CurrentValue = 0;
            }
            IList<ProfessionDescriptionData> list = GetList((EUserMenuProfessionSelectionButton)profession.SelectorButton);
            foreach (ProfessionDescriptionData girl in list)
            {
                if (girl.Id == (int)ability)
                {
                    girl.Refresh(profession);
                    return girl;
                }
            }
        }
        return null;
    }
}
