
/// <summary>
/// Tracks a combatant's movement and action time units for the current round and prices each action
/// against them. StartNewRound resets the per-round hand and spell flags and loads fresh totals,
/// while RefreshTimeUnits replaces only the totals and keeps those flags. Moves cost 2 units per
/// cell from the movement pool. Hand kicks and spells cost action units, though some spells in a
/// walk round can use movement units instead. Each Can method checks a cost without changing state,
/// and the matching action method calls it first, then deducts the cost and raises
/// TimeUnitsChangedEvent with all three totals.
/// </summary>
public class TimeUnitsManager
{
    /// <summary>
    /// Records what a hand has done this round. A null value in the fields means the hand is still
    /// free.
    /// </summary>
    private enum HandAction
    {
        Kick,
        Block
    }

    private int _movementTimeUnits;
    private int _actionTimeUnits;
    private int _maxTimeUnits;

    private HandAction? _leftHandAction;
    private HandAction? _rightHandAction;
    /// <summary>
    /// Set by CastSpell and cleared only by StartNewRound, so one spell can be cast per round.
    /// </summary>
    private bool _spellCastedOnPhase;

    public int MovementTimeUnits
    {
        get { return _movementTimeUnits; }
    }

    public int ActionTimeUnits
    {
        get { return _actionTimeUnits; }
    }

    public int MaxTimeUnits
    {
        get { return _maxTimeUnits; }
    }

    public event TimeUnitsChangedEventHandler TimeUnitsChangedEvent;


    private void FireChangedEvent()
    {
        if (TimeUnitsChangedEvent != null)
        {
            TimeUnitsChangedEvent(_movementTimeUnits, _actionTimeUnits, _maxTimeUnits);
        }
    }

    /// <summary>
    /// Each hand is freed and the spell flag is cleared before the new totals are announced, so
    /// listeners see a fully reset state.
    /// </summary>
    public void StartNewRound(int movementTimeUnits, int actionTimeUnits, int maxTimeUnits)
    {
        _leftHandAction = null;
        _rightHandAction = null;
        _spellCastedOnPhase = false;

        RefreshTimeUnits(movementTimeUnits, actionTimeUnits, maxTimeUnits);
    }

    public void RefreshTimeUnits(int movementTimeUnits, int actionTimeUnits, int maxTimeUnits)
    {
        _movementTimeUnits = movementTimeUnits;
        _actionTimeUnits = actionTimeUnits;
        _maxTimeUnits = maxTimeUnits;
        FireChangedEvent();
    }

    /// <summary>
    /// Charges 2 movement units per cell, so a distance of 3 costs 6. A negative distance, or a
    /// move the pool can't cover, is ignored silently: no exception is thrown and no event fires.
    /// </summary>
    public void Move(int distance)
    {
        if (distance >= 0)
        {
            var workCost = distance * 2;
            if (_movementTimeUnits >= workCost)
            {
                _movementTimeUnits -= workCost;
                FireChangedEvent();
            }
        }
    }

    /// <summary>
    /// The inverse of Move's price, using integer division: 7 units give 3 cells.
    /// </summary>
    public int CalculateWalkDistance()
    {
        return _movementTimeUnits / 2;
    }


    /// <summary>
    /// A hand can act once per round. A null right-hand weapon counts as one-handed, so an empty
    /// main hand also allows the kick.
    /// </summary>
    public bool CanLeftHandKick(Weapon leftHandWeapon, Weapon rightHandWeapon)
    {
        if (_leftHandAction == null)
        {
            var rightHandType = GetHandType(rightHandWeapon);

            // Пинать можно только если основное оружие - одно ручное
            if (rightHandType == EHandType.ONE_HAND_WEAPON)
            {
                return (_actionTimeUnits >= 2);
            }
        }
        return false;
    }

    public void LeftHandKick(Weapon leftHandWeapon, Weapon rightHandWeapon)
    {
        if (CanLeftHandKick(leftHandWeapon, rightHandWeapon))
        {
            _actionTimeUnits -= 2;
            _leftHandAction = HandAction.Kick;
            FireChangedEvent();
        }
        else
        {
            // Thrown for any refusal by CanLeftHandKick, including a hand that has already acted,
            // not only for a shortage of units.
            throw new NotEnoughActionPointsException();
        }
    }

    /// <summary>
    /// A one-handed or missing right weapon costs 2. A two-handed one costs 4 and also requires
    /// that the left hand has not acted. Any other hand type falls out of the switch and returns
    /// false.
    /// </summary>
    public bool CanRightHandKick(Weapon leftHandWeapon, Weapon rightHandWeapon)
    {
        if (_rightHandAction == null)
        {
            var rightHandType = GetHandType(rightHandWeapon);

            switch (rightHandType)
            {
                case EHandType.ONE_HAND_WEAPON:
                    return (_actionTimeUnits >= 2);

                case EHandType.TWO_HAND_WEAPON:
                    return (_leftHandAction == null) && (_actionTimeUnits >= 4);
            }
        }
        return false;
    }

    public void RightHandKick(Weapon leftHandWeapon, Weapon rightHandWeapon)
    {
        if (CanRightHandKick(leftHandWeapon, rightHandWeapon))
        {
            // Recomputes the same cost that CanRightHandKick checked.
            var cost = GetHandType(rightHandWeapon) == EHandType.TWO_HAND_WEAPON
                ? 4
                : 2;
            _actionTimeUnits -= cost;
            _rightHandAction = HandAction.Kick;
            FireChangedEvent();
        }
        else
        {
            throw new NotEnoughActionPointsException();
        }
    }

    /// <summary>
    /// A null weapon means no weapon and is treated as one-handed.
    /// </summary>
    private EHandType GetHandType(Weapon weapon)
    {
        var rightHandType = EHandType.ONE_HAND_WEAPON;
        if (weapon != null)
        {
            rightHandType = weapon.ThingSubType.GetHandType();
        }
        return rightHandType;
    }

    /// <summary>
    /// Simulates the cast on copies of the totals and hands them back through the out parameters,
    /// so CastSpell commits them only on Success. Every spell costs 4. In a walk round, a spell
    /// castable by movement points takes the cost from movement when at least 4 remain, otherwise
    /// from action. In every other case the cost comes from action. Example: a walk round with
    /// movement 3 and action 10 ends at movement 3 and action 6.
    /// </summary>
    private EQuickButtonValidationResult CanCastSpell(bool canCastByMovePoints, RoundType roundType, out int newMovementTimeunits, out int newActionTimeunits)
    {
        newMovementTimeunits = _movementTimeUnits;
        newActionTimeunits = _actionTimeUnits;

        // Checked first, so a second cast in the same round reports AlreadyCastSpell even when the
        // units would suffice.
        if (_spellCastedOnPhase)
        {
            return EQuickButtonValidationResult.AlreadyCastSpell;
        }

        var action = 0;
        var move = 0;

        if (roundType == RoundType.WALK_ROUND && canCastByMovePoints)
        {
            move += 4;
        }
        else
        {
            action += 4;
        }

        newActionTimeunits -= action;
        if (move > 0)
        {
            if (newMovementTimeunits >= move)
            {
                newMovementTimeunits -= move;
            }
            else
            {
                newActionTimeunits -= move;
            }
        }

        if (newMovementTimeunits < 0 || newActionTimeunits < 0)
            return EQuickButtonValidationResult.NotEnoughActionPoints;
        return EQuickButtonValidationResult.Success;
    }

    public EQuickButtonValidationResult CanCastSpell(Spell spell, RoundType roundType)
    {
        var m = 0;
        var a = 0;
        // The out values are discarded here; only the verdict is returned.
        return CanCastSpell(spell.CanCastByMovementPoints, roundType, out m, out a);
    }

    public EQuickButtonValidationResult CanCastSpells(Spellbook spellbook, RoundType roundType)
    {
        var m = 0;
        var a = 0;
        // Checks the spellbook's flag as a whole instead of a single spell's flag.
        return CanCastSpell(spellbook.PresentSpellsByMovementPoints, roundType, out m, out a);
    }

    public void CastSpell(Spell spell, RoundType roundType)
    {
        int newMovementTimeunits;
        int newActionTimeunits;
        // Validation and deduction share one computation, so the committed totals are exactly the
        // ones that were checked.
        var r = CanCastSpell(spell.CanCastByMovementPoints, roundType, out newMovementTimeunits, out newActionTimeunits);
        if (r == EQuickButtonValidationResult.Success)
        {
            _movementTimeUnits = newMovementTimeunits;
            _actionTimeUnits = newActionTimeunits;
            _spellCastedOnPhase = true;
            FireChangedEvent();
        }
        else
        {
            throw new NotEnoughActionPointsException();
        }
    }

    /// <summary>
    /// Uses the same pool choice as the private CanCastSpell, so the reported pool and the value of
    /// 4 match what CastSpell deducts. It does not check the once-per-round flag or whether the
    /// action pool is large enough.
    /// </summary>
    public void GetTimeUnitsForCastSpellAsActionParam(Spell spell, RoundType roundType, out ETimeUnitsType timeUnitsType, out int value)
    {
        if (roundType == RoundType.WALK_ROUND && spell.CanCastByMovementPoints && _movementTimeUnits >= 4)
        {
            timeUnitsType = ETimeUnitsType.MOVEMENT;
            value = 4;
        }
        else
        {
            timeUnitsType = ETimeUnitsType.ACTION;
            value = 4;
        }
    }
}
