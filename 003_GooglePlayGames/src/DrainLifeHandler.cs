/*
 * Drain life visuals on cast_6: there is no hand effect, blood_ritual_target goes under the
 * target, and blood_ritual is the post effect.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class DrainLifeHandler : BaseSpellVisualEffectHandler {
    
    public DrainLifeHandler(string animationName, int subId) : base(animationName, subId) {
        
    }

    public override string AnimationName {
        get { return "cast_6"; }
    }

    /// <summary>
    /// Returning null makes the base ShowEffect return null, so nothing is placed in the hand.
    /// </summary>
    protected override GameObject GetEffectPrefab() {
        return null;
    }

    public override void AttachAnimationToTarget(AbstractCharacter target) {
        GameObject magicSphere = LoadFromAssetBundle("blood_ritual_target");
        AttachToBottom(target, magicSphere);
    }

    public override GameObject GetPostEffectPrefab() {
        return LoadFromAssetBundle("blood_ritual");
    }
}
