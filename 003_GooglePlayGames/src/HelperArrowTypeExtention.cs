/*
 * Extension methods that give each helper arrow type its rotation angle and its placement: in the
 * 3D scene, on a shared 2D canvas or on its own canvas.
 */
using System;

public static class HelperArrowTypeExtention
{
    /// <summary>
    /// Every arrow type needs its own case here; values range from 0 to 315, and several types
    /// share the same value.
    /// </summary>
    public static short Angle(this EHelperArrowType arrowType)
    {
        switch (arrowType)
        {
            case EHelperArrowType.TargetCell:
                return 300;
            case EHelperArrowType.TargetFighter:
                return 180;
            case EHelperArrowType.AttackButton:
                return 270;
            case EHelperArrowType.EndPhaseButton:
                return 270;
            case EHelperArrowType.BlackSmith_3D:
                return 315;
            case EHelperArrowType.RepairAllThings:
                return 270;
            case EHelperArrowType.Npc:
                return 270;
            case EHelperArrowType.LoveArrowsForwardButton:
                return 000;
            case EHelperArrowType.ZairaFace:
                return 000;
            case EHelperArrowType.LocationExitButton:
                return 270;
            case EHelperArrowType.MagicTower_3D:
                return 225;
            case EHelperArrowType.Inventory:
                return 225;
            case EHelperArrowType.Amulet:
                return 45;
            case EHelperArrowType.PutOnThingButton:
                return 000;
            case EHelperArrowType.TorvaldFace:
                return 000;
            case EHelperArrowType.UndergroundGate_3D:
                return 135;
            case EHelperArrowType.UndergroundSkeleton_3D:
                return 225;
            case EHelperArrowType.ScoutingDialogAttackButton:
                return 000;
            case EHelperArrowType.UndergroundExit_3D:
                return 45;
            case EHelperArrowType.DodgesButton:
                return 270;
            case EHelperArrowType.BreakDodge:
                return 180;
            case EHelperArrowType.ConfirmDialogButtonConfirm:
                return 270;
            case EHelperArrowType.SkillsTabButton:
                return 45;
            case EHelperArrowType.ClassSkills:
                return 270;

            // An arrow type without a case throws ArgumentOutOfRangeException, so every new enum
            // member must be added above.
            default:
                throw new ArgumentOutOfRangeException("arrowType");
        }
    }

    /// <summary>
    /// Unlike Angle, this method never throws for an unlisted type.
    /// </summary>
    public static EHelperArrowPositionType GetPositionType(this EHelperArrowType arrowType)
    {
        switch (arrowType)
        {
            case EHelperArrowType.MagicTower_3D:
            case EHelperArrowType.UndergroundGate_3D:
            case EHelperArrowType.UndergroundSkeleton_3D:
            case EHelperArrowType.UndergroundExit_3D:
            case EHelperArrowType.TargetCell:
            case EHelperArrowType.TargetFighter:
            case EHelperArrowType.BlackSmith_3D:
                return EHelperArrowPositionType.Arrow_3D;

            case EHelperArrowType.Amulet:
            case EHelperArrowType.LoveArrowsForwardButton:
            case EHelperArrowType.SkillsTabButton:
                return EHelperArrowPositionType.Arrow_2D_OwnCanvas;

            // Any type not listed above, including new enum members, silently becomes Arrow_2D.
            default:
                return EHelperArrowPositionType.Arrow_2D;
        }
    }
}
