/*
 * Fire strike shares the fireBall1 and fire_target_sparks prefabs with the fireball, but it
 * reports cast_4 and places nothing under the target.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class FireStrikeHandler : BaseSpellVisualEffectHandler {
    
    public FireStrikeHandler(string animationName, int subId) : base(animationName, subId) {
        
    }

    public override string AnimationName {
        get { return "cast_4"; }
    }

    protected override GameObject GetEffectPrefab() {
        return LoadFromAssetBundle("fireBall1");
    }

    /// <summary>
    /// Empty, which is the one difference from the fireball besides the fixed animation.
    /// </summary>
    public override void AttachAnimationToTarget(AbstractCharacter target) {
    }

    public override GameObject GetPostEffectPrefab() {
        return LoadFromAssetBundle("fire_target_sparks");
    }
}
