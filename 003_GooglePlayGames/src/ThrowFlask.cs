/*
 * Thrown flask: flask_throw is tinted and held. The post effect is chosen by SubId.
 */
using UnityEngine;

public class ThrowFlask : BaseFlask {

    public ThrowFlask(string animationName, int subId) : base(animationName, subId) {
        
    }

    public override GameObject LoadFlaskEffect() {
        return LoadFromAssetBundle("flask_throw");
    }

    public override GameObject GetPostEffectPrefab() {
        // SubId 5, the light-blue flask, uses the friend effect. Every other SubId uses the enemy
        // effect.
        return LoadFromAssetBundle(this.SubId == 5 ? "flask_target_friend" : "flask_target_enemy");
        
    }
}
