using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hint provider of each hint type, and the attaching of hints to UI elements. Skill hints come
/// from the server, thing hints open the thing dialog, the others show a string resource under
/// "gui.static_hints.&lt;type&gt;".
/// </summary>
public static class HintManager
{
    private const string STATIC_HINTS_PREFIX = "gui.static_hints.";

    private static readonly Dictionary<EHintType, IHintProvider> PROVIDERS = new Dictionary<EHintType, IHintProvider>
    {
        {EHintType.SKILL, new SkillHintProvider()},
        {EHintType.THING, new ThingHintProvider()},
        {EHintType.CHEST, new ChestHintProvider(STATIC_HINTS_PREFIX + "chest")},
        {EHintType.EXP_BAR, new ExpBarHintProvider(STATIC_HINTS_PREFIX + "exp_bar")}
    };

    public static IHintProvider GetHintProvider(EHintType hintType)
    {
        IHintProvider provider;
        if (!PROVIDERS.TryGetValue(hintType, out provider))
        {
            provider = new SimpleTextHintProvider(STATIC_HINTS_PREFIX + hintType.ToString().ToLowerInvariant());
            PROVIDERS.Add(hintType, provider);
        }
        return provider;
    }

    public static HintHolder InitHint(GameObject gameObject, EHintType hintType, int id)
    {
        return InitHint(gameObject, hintType, id, 0);
    }

    /// <summary>
    /// Reuses a HintHolder already on the object, so a row initialized again keeps one hint.
    /// </summary>
    public static HintHolder InitHint(GameObject gameObject, EHintType hintType, int id, int subId)
    {
        var hintHolder = gameObject.GetComponent<HintHolder>();
        if (hintHolder == null)
        {
            hintHolder = gameObject.AddComponent<HintHolder>();
        }
        hintHolder.HintType = hintType;
        hintHolder.Id = id;
        hintHolder.SubId = subId;
        return hintHolder;
    }
}
