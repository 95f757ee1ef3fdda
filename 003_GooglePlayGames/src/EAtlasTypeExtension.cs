/*
 * Maps each of seven atlas types to a fixed string prefix; any other value throws.
 */
using System;

public static class EAtlasTypeExtension
{
    public static string GetAtlasPrefix(this EAtlasType type)
    {
        switch (type)
        {
            case EAtlasType.THINGS:
                return "thing_atlas-";
            case EAtlasType.COMBAT_ICONS_ATLAS:
                return "combat_icons_atlas-";
            case EAtlasType.COMBAT_VISUALIZATION_ATLAS:
                return "combat_visualization_atlas-";
            case EAtlasType.ENCHANTMENT_ICONS_ATLAS:
                return "enchantment_icons_atlas-";
            case EAtlasType.BIG_NPC_FACES_ATLAS:
                return "big_npc_faces_atlas-";
            // The prefixes do not follow one pattern: this one and the next drop the atlas suffix,
            // and the next uses races in the plural, so a prefix cannot be built from the enum
            // name.
            case EAtlasType.RACE_ROUND_AVATARS_ATLAS:
                return "race_round_avatars-";
            case EAtlasType.RACE_DEFAULT_AVATARS_ATLAS:
                return "races_default_avatars-";

            // Any value outside the seven cases, including an undefined integer cast to
            // EAtlasType, throws ArgumentOutOfRangeException naming the type parameter.
            default:
                throw new ArgumentOutOfRangeException("type");
        }
    }
}
