/*
 * Decides whether a quick button may be used now and returns the reason for the first check that
 * fails as a result code. In combat, target checks run first, and only when they succeed do the
 * general checks follow. These are: caster alive, button enabled and right round, then
 * InternalValidate's recharge, stamina and expower tests. Outside combat only the overridable
 * GeneralValidate runs. Target failures are thrown as a private exception and turned back into
 * their code in ValidateTargetInCombat, so the first failed check decides the result.
 */
using System;

public class QuickButtonUsageValidator : IQuickButtonUsageValidator
{
    public EQuickButtonValidationResult Validate(IUserData userData, IQuickButton button, OffsetCoord hexCoord)
    {
        ICombatData combatData = userData.CombatData;
        if (combatData != null)
        {
            // Order matters: a dead player pressing an enemy-target button with nothing selected
            // gets TargetNotSelected, not YouAreDead, because target checks come first.
            EQuickButtonValidationResult result = ValidateTargetInCombat(combatData, button, hexCoord);
            if (result == EQuickButtonValidationResult.Success)
            {
                return GeneralValidateInCombat(combatData, button);
            }
            return result;
        }

        return GeneralValidate(userData, button);
    }

    /// <summary>
    /// Outside combat every button passes unless a subclass overrides this.
    /// </summary>
    protected virtual EQuickButtonValidationResult GeneralValidate(IUserData userData, IQuickButton button)
    {
        return EQuickButtonValidationResult.Success;
    }

    /// <summary>
    /// Subclasses may replace this step. The checks run as recharge, stamina, then expower, so a
    /// button that is both recharging and too costly reports Recharge.
    /// </summary>
    protected virtual EQuickButtonValidationResult InternalValidate(ICombatData cd, IQuickButton button)
    {
        if (!button.CanActivate)
        {
            return EQuickButtonValidationResult.Recharge;
        }

        // Equal cost passes: a cost of 5 with 5 stamina is allowed, and a cost of 6 is not.
        if (button.StaminaCost > cd.MyCharacter.Indicators.CurrentStamina)
        {
            return EQuickButtonValidationResult.NotEnoughStamina;
        }

        if (button.ExpowerCost > cd.MyCharacter.Indicators.CurrentExpower)
        {
            return EQuickButtonValidationResult.NotEnoughExpower;
        }

        return EQuickButtonValidationResult.Success;
    }

    private EQuickButtonValidationResult GeneralValidateInCombat(ICombatData cd, IQuickButton button)
    {
        if (cd.MyCharacter.Dead)
        {
            return EQuickButtonValidationResult.YouAreDead;
        }

        if (!button.Enabled)
        {
            return EQuickButtonValidationResult.DisableByServer;
        }

        // This uses the same Phase rule as the button lists, so a Phase 3 button passes in any
        // round.
        if (!QuickButtonHelper.CheckRoundType(button, cd.RoundType))
        {
            return EQuickButtonValidationResult.InvalidRound;
        }

        return InternalValidate(cd, button);
    }

    /// <summary>
    /// Only target types that name a character or a player's cell need a selection. TARGET_CELL,
    /// TARGET_SOURCE_CELL and any other type skip these checks.
    /// </summary>
    private void ValidateExistsTargetAndCondition(ICombatData cd, ETargetType targetType, ETargetCondition targetCondition)
    {
        switch (targetType)
        {
            case ETargetType.TARGET_ANY_PLAYER:
            case ETargetType.TARGET_ENEMY:
            case ETargetType.TARGET_ALLY:
            case ETargetType.TARGET_ALLY_EXCEPT_SOURCE:
            case ETargetType.TARGET_ANY_PLAYER_CELL:
            case ETargetType.TARGET_ENEMY_CELL:
            case ETargetType.TARGET_ALLY_CELL:
                if (cd.SelectedCharacter == null)
                {
                    throw new InvalidTargetException(EQuickButtonValidationResult.TargetNotSelected);
                }

                if (targetCondition == ETargetCondition.CONDITION_ALIVE && cd.SelectedCharacter.Dead)
                {
                    throw new InvalidTargetException(EQuickButtonValidationResult.TargetMustBeAlive);
                }

                if (targetCondition == ETargetCondition.CONDITION_DEAD && !cd.SelectedCharacter.Dead)
                {
                    throw new InvalidTargetException(EQuickButtonValidationResult.TargetMustBeDead);
                }

                break;
        }
    }

    private EQuickButtonValidationResult ValidateTargetInCombat(ICombatData combatData, IQuickButton button, OffsetCoord hexCoord)
    {
        try
        {
            ETargetType targetType = button.Target;
            ValidateExistsTargetAndCondition(combatData, targetType, button.TargetCondition);
            
            // False when nothing is selected, but every type below that reads it has already
            // required a selection.
            bool isTargetMyAlly = combatData.SelectedCharacter != null && combatData.SelectedCharacter.Team == combatData.MyCharacter.Team;

            switch (targetType)
            {
                case ETargetType.TARGET_ENEMY:
                    if (isTargetMyAlly)
                    {
                        throw new InvalidTargetException(EQuickButtonValidationResult.TargetMustBeEnemy);
                    }
                    break;

                case ETargetType.TARGET_ALLY:
                    if (!isTargetMyAlly)
                    {
                        throw new InvalidTargetException(EQuickButtonValidationResult.TargetMustBeAlly);
                    }
                    break;

                case ETargetType.TARGET_ALLY_EXCEPT_SOURCE:
                    if (!isTargetMyAlly)
                    {
                        throw new InvalidTargetException(EQuickButtonValidationResult.TargetMustBeAlly);
                    }

                    // This is a reference comparison: the selected character must not be the
                    // player's own character object.
                    if (combatData.SelectedCharacter == combatData.MyCharacter)
                    {
                        throw new InvalidTargetException(EQuickButtonValidationResult.TargetMustBeNotYou);
                    }
                    break;

                case ETargetType.TARGET_CELL:
                    ValidateCell(combatData, hexCoord);
                    break;

                // Player-cell types need both a selected character, checked earlier, and a free
                // target cell.
                case ETargetType.TARGET_ANY_PLAYER_CELL:
                    ValidateCell(combatData, hexCoord);
                    break;

                case ETargetType.TARGET_ENEMY_CELL:
                    if (isTargetMyAlly)
                    {
                        throw new InvalidTargetException(EQuickButtonValidationResult.TargetMustBeEnemy);
                    }
                    ValidateCell(combatData, hexCoord);
                    break;

                case ETargetType.TARGET_ALLY_CELL:
                    if (!isTargetMyAlly)
                    {
                        throw new InvalidTargetException(EQuickButtonValidationResult.TargetMustBeAlly);
                    }
                    ValidateCell(combatData, hexCoord);
                    break;

                case ETargetType.TARGET_SOURCE_CELL:
                    ValidateCell(combatData, hexCoord);
                    break;

                default:
                    break;
            }
        }
        catch (InvalidTargetException exception)
        {
            // Only the private exception is caught; anything else thrown during these checks
            // reaches the caller of Validate.
            return exception.Cause;
        }

        return EQuickButtonValidationResult.Success;
    }

    private void ValidateCell(ICombatData combatData, OffsetCoord cellCoord)
    {
        // A missing coordinate, missing board, absent cell or occupied cell all report the same
        // TargetCellMustBeSet.
        if (cellCoord == null)
        {
            throw new InvalidTargetException(EQuickButtonValidationResult.TargetCellMustBeSet);
        }

        if (combatData.Cells == null)
        {
            throw new InvalidTargetException(EQuickButtonValidationResult.TargetCellMustBeSet);
        }

        // but target still should be in the board, that is why board should exists
        Cell target = combatData.Cells[cellCoord.clientX, cellCoord.clientY];

        // from business position, thefollow action is impossible without valid cell
        if (target == null || target.occupiedBy != null)
        {
            throw new InvalidTargetException(EQuickButtonValidationResult.TargetCellMustBeSet);
        }
    }

    /// <summary>
    /// Carries a result code out of nested checks; being private, it is always caught within this
    /// class.
    /// </summary>
    private class InvalidTargetException : ApplicationException
    {
        private readonly EQuickButtonValidationResult _cause;

        public InvalidTargetException(EQuickButtonValidationResult cause)
        {
            _cause = cause;
        }

        public EQuickButtonValidationResult Cause
        {
            get { return _cause; }
        }
    }
}
