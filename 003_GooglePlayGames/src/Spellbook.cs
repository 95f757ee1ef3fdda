/*
 * Keeps the user's spells through the generic quick-button holder and overlays per-combat refresh
 * data on top of them. Refresh records which spells changed mana cost or probability, or may be
 * cast by movement points. GetButton and GetButtonsByRoundType then hand out clones carrying those
 * values, while the stored spells keep their original ones. ClearAfterCombat and Clear drop the
 * overlay and switch mana verification back on.
 */
using System;
using System.Collections.Generic;
using Transport.Messages.Responses.Combat.Buttons;
using Transport.Messages.Responses.User;

public class Spellbook:  AbstractQuickButtonStateHolder<Spell, SpellbookResponseItemMessage, RefreshSpellbookResponseItem>
{
    /// <summary>
    /// Refresh items keyed by spell id. Only items whose data differs from the stored spell, or
    /// that allow casting by movement points, are kept.
    /// </summary>
    private readonly Dictionary<int, RefreshSpellbookResponseItem> _combatRefreshSpellItems = new Dictionary<int, RefreshSpellbookResponseItem>();
    private bool _presentSpellsByMovementPoints;

    /// <summary>
    /// Relies on GetValidator returning a SpellButtonUsageValidator; the cast would fail for any
    /// other validator.
    /// </summary>
    public bool NeedDisableSpellsByMana { set { ((SpellButtonUsageValidator)Validator).NeedVerifyManaInCombat = value; } }
    public bool PresentSpellsByMovementPoints { get { return _presentSpellsByMovementPoints; } }

    protected override void Clear()
    {
        base.Clear();
        ((SpellButtonUsageValidator)Validator).NeedVerifyManaInCombat = true;
        ClearRefreshSpellItems();
    }

    /// <summary>
    /// Replaces the previous overlay entirely. Items for ids the holder does not know are ignored,
    /// and a repeated id among kept items makes Dictionary.Add throw.
    /// </summary>
    public override void Refresh(IList<RefreshSpellbookResponseItem> items)
    {
        ClearRefreshSpellItems();
        foreach (RefreshSpellbookResponseItem spellItem in items)
        {
            // Calls the base lookup directly, so the comparison is against the unmodified stored
            // spell and not an already overlaid clone.
            Spell spell = base.GetButton(spellItem.Id);
            if (spell != null)
            {
                if (spell.ManaCost != spellItem.ManaCost
                    || spell.Probability != spellItem.Probability
                    || spellItem.CanCastByMovementPoints)
                {
                    _combatRefreshSpellItems.Add(spellItem.Id, spellItem);
                    if (spellItem.CanCastByMovementPoints)
                    {
                        _presentSpellsByMovementPoints = true;
                    }
                }
            }
        }
    }

    private void ClearRefreshSpellItems()
    {
        _combatRefreshSpellItems.Clear();
        _presentSpellsByMovementPoints = false;
    }

    /// <summary>
    /// Returns a modified clone when an overlay entry exists, so the stored spell is never changed;
    /// otherwise it returns the spell itself. QuickButtonType is copied explicitly because Clone
    /// omits it.
    /// </summary>
    private Spell UpdateByRefreshItem(Spell spell)
    {
        RefreshSpellbookResponseItem item;
        if (_combatRefreshSpellItems.TryGetValue(spell.Id, out item))
        {
            Spell changedSpell = (Spell)spell.Clone();
            changedSpell.Probability = item.Probability;
            changedSpell.ManaCost = item.ManaCost;
            changedSpell.CanCastByMovementPoints = item.CanCastByMovementPoints;
            changedSpell.QuickButtonType = spell.QuickButtonType;
            return changedSpell;
        }
        return spell;
    }

    public override Spell GetButton(int id)
    {
        Spell spell = base.GetButton(id);
        return spell != null ? UpdateByRefreshItem(spell) : null;
    }

    protected override Spell CreateButton(SpellbookResponseItemMessage initializeMessage, EQuickButtonType type)
    {
        Spell spell = new Spell
        {
            Id = initializeMessage.Id,
            Name = ResourceStrings.GetString("spells.spell" + initializeMessage.Id + ".name"),
            Side = initializeMessage.Side,
            Phase = initializeMessage.Phase,
            Target = (ETargetType)initializeMessage.Target,
            TargetCondition = (ETargetCondition)initializeMessage.TargetCondition,
            ManaCost = initializeMessage.ManaCost,
            Probability = initializeMessage.Probability,
            Description = ResourceStrings.GetString("spells.spell" + initializeMessage.Id + ".description")
        };
        // A description containing a dollar sign is marked as parameterized.
        spell.ParameterizedDescription = spell.Description.IndexOf("$", StringComparison.Ordinal) != -1;
        return spell;
    }

    public void ClearAfterCombat()
    {
        ClearRefreshSpellItems();
        ((SpellButtonUsageValidator)Validator).NeedVerifyManaInCombat = true;
    }

    /// <summary>
    /// Returns a new list in which each spell with an overlay entry is replaced by its overlaid
    /// clone.
    /// </summary>
    public override IList<Spell> GetButtonsByRoundType(RoundType roundType)
    {
        IList<Spell> result = base.GetButtonsByRoundType(roundType);
        IList<Spell> refreshedButtons = new List<Spell>();

        foreach (Spell spell in result)
        {
            refreshedButtons.Add(UpdateByRefreshItem(spell));
        }
        return refreshedButtons;
    }

    protected override QuickButtonUsageValidator GetValidator()
    {
        return new SpellButtonUsageValidator();
    }
}
