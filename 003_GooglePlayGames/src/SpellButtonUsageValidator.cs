/// <summary>
/// Spell version of the validator. Its InternalValidate skips the base recharge, stamina and
/// expower checks and tests mana only while NeedVerifyManaInCombat is true, which is the default.
/// It then defers to TimeUnitsManager.CanCastSpell, so the button must be a Spell.
/// </summary>
public class SpellButtonUsageValidator : QuickButtonUsageValidator
{
    private bool needVerifyManaInCombat = true;

    public bool NeedVerifyManaInCombat
    {
        get { return needVerifyManaInCombat; }
        set { needVerifyManaInCombat = value; }
    }

    protected override EQuickButtonValidationResult InternalValidate(ICombatData cd, IQuickButton button)
    {
        if (NeedVerifyManaInCombat && button.ManaCost > cd.MyCharacter.Indicators.CurrentMana)
        {
            return EQuickButtonValidationResult.NotEnoughMana;
        }

        return cd.TimeUnitsManager.CanCastSpell((Spell)button, cd.RoundType); // hm, strange downcast
    }
}
