/// <summary>
/// Extension helpers for combat quick buttons. GetTarget returns the user id an action aims at: the
/// source and source-cell targets, and the plain cell target, use MyCharacter. Every other listed
/// target type uses SelectedCharacter, and an unlisted type returns 0. IsActionHasCellTarget is
/// true for five types: TARGET_CELL and the any-player, enemy, ally and source cell variants.
/// </summary>
public static class TargetTypeExtension
{
    public static int GetTarget(this IQuickButton button, ICombatData cd)
    {
        switch (button.Target)
        {
            case ETargetType.TARGET_ANY_PLAYER:
                return cd.SelectedCharacter.UserId;
            case ETargetType.TARGET_ENEMY:
                return cd.SelectedCharacter.UserId;
            case ETargetType.TARGET_ALLY:
                return cd.SelectedCharacter.UserId;
            case ETargetType.TARGET_SOURCE:
                return cd.MyCharacter.UserId;
            case ETargetType.TARGET_ALLY_EXCEPT_SOURCE:
                return cd.SelectedCharacter.UserId;

            case ETargetType.TARGET_CELL:
                return cd.MyCharacter.UserId;
            case ETargetType.TARGET_ANY_PLAYER_CELL:
                return cd.SelectedCharacter.UserId;
            case ETargetType.TARGET_ENEMY_CELL:
                return cd.SelectedCharacter.UserId;
            case ETargetType.TARGET_ALLY_CELL:
                return cd.SelectedCharacter.UserId;
            case ETargetType.TARGET_SOURCE_CELL:
                return cd.MyCharacter.UserId;
        }

        return 0;
    }

    public static bool IsActionHasCellTarget(this IQuickButton button)
    {
        switch (button.Target)
        {
            case ETargetType.TARGET_CELL:
            case ETargetType.TARGET_ANY_PLAYER_CELL:
            case ETargetType.TARGET_ENEMY_CELL:
            case ETargetType.TARGET_ALLY_CELL:
            case ETargetType.TARGET_SOURCE_CELL:
                return true;
            default:
                return false;
        }
    }
}
