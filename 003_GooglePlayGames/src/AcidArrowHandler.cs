/*
 * Acid arrow visuals: always reports the cast_4 animation, puts the acid_arrow prefab in the
 * caster's right hand through the base ShowEffect, and supplies acid_target as the post effect.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class AcidArrowHandler : BaseSpellVisualEffectHandler {
    
    public AcidArrowHandler(string animationName, int subId) : base(animationName, subId) {
        
    }

    public override string AnimationName {
        get { return "cast_4"; }
    }

    /// <summary>
    /// Left empty so that no hall prefab is placed under the target.
    /// </summary>
    public override void AttachAnimationToTarget(AbstractCharacter target) {
    }

    protected override GameObject GetEffectPrefab() {
        return LoadFromAssetBundle("acid_arrow");
    }

    public override GameObject GetPostEffectPrefab() {
        return LoadFromAssetBundle("acid_target");
    }
}
