/*
 * Plain data for one spell that also serves as a quick button. The button-related members return
 * fixed values, and Clone produces a shallow copy that Spellbook uses to overlay per-combat
 * changes.
 */
using System;

public class Spell : ICloneable, IQuickButton
{
    public EQuickButtonType QuickButtonType { get; set; }

    public int Id { get; set; }
    public string Name { get; set; }
    public int Side { get; set; }
    public int Phase { get; set; }
    public ETargetType Target { get; set; }
    public ETargetCondition TargetCondition { get; set; }
    public int ManaCost { get; set; }
    public int Probability { get; set; }

    public string Image { get; set; }
    public string Description { get; set; }
    public bool ParameterizedDescription { get; set; }
    public bool CanCastByMovementPoints { get; set; }

    public object AdditionalParamsForUse { get; set; }

    /// <summary>
    /// Copies every property except QuickButtonType and CanCastByMovementPoints, which callers set
    /// on the copy themselves. AdditionalParamsForUse is copied by reference.
    /// </summary>
    public object Clone()
    {
        Spell clone = new Spell
            {
                Id = Id,
                Name = Name,
                Side = Side,
                Phase = Phase,
                Target = Target,
                TargetCondition = TargetCondition,
                ManaCost = ManaCost,
                Probability = Probability,
                Image = Image,
                Description = Description,
                ParameterizedDescription = ParameterizedDescription,
                AdditionalParamsForUse = AdditionalParamsForUse
            };
        return clone;
    }

    /// <summary>
    /// Both Activate and UpdateRechargeCounter do nothing for spells.
    /// </summary>
    public void Activate()
    {
    }

    public void UpdateRechargeCounter()
    {
    }

    /// <summary>
    /// Spells report no stamina, expower, count, recharge or turn cost. They are always activatable
    /// and enabled, and have no disable cause.
    /// </summary>
    public int StaminaCost
    {
        get { return 0; }
    }

    public int ExpowerCost
    {
        get { return 0; }
    }

    public int Count
    {
        get { return 0; }
    }

    public int Recharge
    {
        get { return 0; }
    }

    public bool CanActivate
    {
        get { return true; }
    }

    public int Turn
    {
        get { return 0; }
    }

    public bool Enabled
    {
        get { return true; }
    }

    public string DisableCause
    {
        get { return null; }
    }

    /// <summary>
    /// Both the combat icon and the description are looked up by the spell id.
    /// </summary>
    public int Unity3DCombatIconAtlasId { get { return Id; } }
    public int Unity3DDescriptionId { get { return Id; } }
}
