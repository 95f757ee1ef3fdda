/*
 * A visual effect handler that reports the animation "ability2" and, when attached to a target
 * character, loads "power_up" from the asset bundle and hands it to AttachToTop.
 */
using UnityEngine;

/**
 * Силушка : Усиление атаки - швабодка
 */
public class AddAttackDodgeHandler : BaseVisualEffectHandler{
	public AddAttackDodgeHandler (string animationName, int subId) : base (animationName, subId){}
	public override string AnimationName{
		get{
			return "ability2";
		}
	}
	
	public override void AttachAnimationToTarget (AbstractCharacter target){
		GameObject particles = LoadFromAssetBundle("power_up");
		AttachToTop (target, particles);
	}
}
