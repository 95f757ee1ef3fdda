/*
 * Sets up an InteractiveIcon for quick-button entries. Spell icons get a rarity frame and a
 * background chosen by whether the spell can be used and by its school; dodge icons get a fixed
 * common frame, sprite and tint.
 */
using UnityEngine;

public static class InteractiveIconUtils
{
    public static void LoadSpellIcon(InteractiveIcon icon, int id, EThingRarity rarity, ESpellSide spellSide, int canUse,
        Sprite standardBackgroundSprite, Sprite whiteMagicBackgroundSprite, Sprite blackMagicBackgroundSprite, Sprite astralMagicBackgroundSprite)
    {
        icon.SetIcon(AtlasUtils.GetQuickButtonSprite(EQuickButtonType.SPELL, id, 0));
        icon.SetFrameColor(rarity);

        // спелл доступен к исполнению
        if (canUse == 0)
        {
            // Only the three listed schools change the sprite; any other side keeps the background
            // sprite the icon already had, though the tint is still reset to white.
            switch (spellSide)
            {
                case ESpellSide.SPELL_SCHOOL_WHITE:
                    icon.SetBackgroundSprite(whiteMagicBackgroundSprite);
                    break;

                case ESpellSide.SPELL_SCHOOL_BLACK:
                    icon.SetBackgroundSprite(blackMagicBackgroundSprite);
                    break;

                case ESpellSide.SPELL_SCHOOL_ASTRAL:
                    icon.SetBackgroundSprite(astralMagicBackgroundSprite);
                    break;
            }

            icon.SetBackground(Color.white);
        }
        else
        {
            // Any non-zero canUse gets the red tint over the standard sprite.
            icon.SetBackground(Color.red);
            icon.SetBackgroundSprite(standardBackgroundSprite);
        }
    }

    public static void LoadDodgeIcon(InteractiveIcon icon, int id, Sprite dodgeBackgroundSprite)
    {
        icon.SetIcon(AtlasUtils.GetQuickButtonSprite(EQuickButtonType.DODGE, id, 0));
        icon.SetFrameColor(EThingRarity.COMMON);
        icon.SetBackgroundSprite(dodgeBackgroundSprite);
        icon.SetBackground(new Color32(188, 255, 0, 255));
    }
}
