/*
 * A visual effect handler that reports the animation "ability1" and, when attached to a target
 * character, loads "defense" from the asset bundle and hands it to AttachToBottom.
 */
using UnityEngine;

/**
 * Природная защита
 */
public class AddDefenseDodgeHandler : BaseVisualEffectHandler{
	public AddDefenseDodgeHandler (string animationName, int subId) : base (animationName, subId){}
	public override string AnimationName{
		get{
			return "ability1";
		}
	}
	
	public override void AttachAnimationToTarget (AbstractCharacter target){
		GameObject particles = LoadFromAssetBundle("defense");
		AttachToBottom (target, particles);
	}
}
