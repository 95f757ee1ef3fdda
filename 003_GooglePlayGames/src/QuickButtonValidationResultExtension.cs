/// <summary>
/// Turns a validation result into the text key the interface shows for a quick button that can't be
/// used. Most results map to a fixed key under combat.gui.combatbutton.disablecause, while
/// NotEnoughActionPoints uses a key under combat.error instead. DisableByServer is the only case
/// that reads the button: it returns the button's own DisableCause string unchanged. Success and
/// any result not listed fall through to null, so null means there is no message. A new result
/// value added to the validator needs a matching case here, or it also yields null.
/// </summary>
public static class QuickButtonValidationResultExtension
{
    public static string GetValidationMessage(this IQuickButton button, EQuickButtonValidationResult validationResult)
    {
        switch (validationResult)
        {
            case EQuickButtonValidationResult.YouAreDead:
                return "combat.gui.combatbutton.disablecause.you_are_died";
            case EQuickButtonValidationResult.DisableByServer:
                return button.DisableCause;
            case EQuickButtonValidationResult.InvalidRound:
                return "combat.gui.combatbutton.disablecause.invalid_phase";
            case EQuickButtonValidationResult.Recharge:
                return "combat.gui.combatbutton.disablecause.recharge";
            case EQuickButtonValidationResult.NotEnoughStamina:
                return "combat.gui.combatbutton.disablecause.not_enough_stamina";
            case EQuickButtonValidationResult.NotEnoughExpower:
                return "combat.gui.combatbutton.disablecause.not_enough_expower";
            case EQuickButtonValidationResult.NotEnoughMana:
                return "combat.gui.combatbutton.disablecause.not_enough_mana";
            case EQuickButtonValidationResult.AlreadyCastSpell:
                return "combat.gui.combatbutton.disablecause.already_cast_spell";
            case EQuickButtonValidationResult.NotEnoughActionPoints:
                return "combat.error.not_enough_action_points";

            case EQuickButtonValidationResult.TargetNotSelected:
                return "combat.gui.combatbutton.disablecause.target_not_selected";
            case EQuickButtonValidationResult.TargetMustBeAlive:
                return "combat.gui.combatbutton.disablecause.target_must_be_alive";
            case EQuickButtonValidationResult.TargetMustBeDead:
                return "combat.gui.combatbutton.disablecause.target_must_be_dead";
            case EQuickButtonValidationResult.TargetMustBeEnemy:
                return "combat.gui.combatbutton.disablecause.target_must_be_enemy";
            case EQuickButtonValidationResult.TargetMustBeAlly:
                return "combat.gui.combatbutton.disablecause.target_must_be_ally";
            case EQuickButtonValidationResult.TargetMustBeNotYou:
                return "combat.gui.combatbutton.disablecause.target_must_be_not_you";
            case EQuickButtonValidationResult.TargetCellMustBeSet:
                return "combat.gui.combatbutton.disablecause.target_cell_must_be_set";
        }

        return null; // success
    }
}
