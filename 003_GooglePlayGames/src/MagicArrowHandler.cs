/*
 * Magic arrow visuals: cast_4 animation, magic_arrow held in the right hand through the base
 * ShowEffect, and magic_arrow_target as the post effect.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class MagicArrowHandler : BaseSpellVisualEffectHandler {
    
    public MagicArrowHandler(string animationName, int subId) : base(animationName, subId) {
    }

    public override string AnimationName {
        get { return "cast_4"; }
    }

    /// <summary>
    /// Empty, so that no hall prefab appears under the target.
    /// </summary>
    public override void AttachAnimationToTarget(AbstractCharacter target) {
    }

    protected override GameObject GetEffectPrefab() {
        return LoadFromAssetBundle("magic_arrow");
    }

    public override GameObject GetPostEffectPrefab() {
        return LoadFromAssetBundle("magic_arrow_target");
    }
}
