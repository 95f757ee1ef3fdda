/*
 * A visual effect handler that reports the animation "ability1" and, when attached to a target
 * character, loads "clear_mind" from the asset bundle and hands it to AttachToTop.
 */
using UnityEngine;

/**
 * Рыцарь Смерти : Ясность разума - микстура
 */
public class ClearMindDodgeHandler : BaseVisualEffectHandler{
	public ClearMindDodgeHandler (string animationName, int subId) : base (animationName, subId){}
	public override string AnimationName{
		get{
			return "ability1";
		}
	}
	
	public override void AttachAnimationToTarget (AbstractCharacter target){
		GameObject particles = LoadFromAssetBundle("clear_mind");
		AttachToTop (target, particles);
	}
}
