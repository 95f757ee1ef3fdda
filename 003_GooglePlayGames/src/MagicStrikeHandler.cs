/*
 * Magic strike visuals on cast_5: magic_hit_target goes under the target, and magic_hit_source is
 * spawned at the caster's position.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class MagicStrikeHandler : BaseSpellVisualEffectHandler {
    
    public MagicStrikeHandler(string animationName, int subId) : base(animationName, subId) {
        
    }

    public override string AnimationName {
        get { return "cast_5"; }
    }

    public override void AttachAnimationToTarget(AbstractCharacter target) {
        GameObject hit_target = LoadFromAssetBundle("magic_hit_target");
        AttachToBottom(target, hit_target);
    }

    public override void AttachParticles(AbstractCharacter character) {
        GameObject hit_source = LoadFromAssetBundle("magic_hit_source");
        // It is placed in world space at the character's position and rotation rather than
        // attached to a hand slot, and then activated explicitly.
        var magicStrick = Object.Instantiate(hit_source, character.position, character.rotation) as GameObject;
        magicStrick.SetActive(true);
    }
}
