/*
 * Default spell visuals that handler subclasses override piece by piece. The target effect is a
 * prefab registered under the animation name, placed beneath the target, with its icon particles
 * skinned by SubId. Particles come from a scene object of that name. ShowEffect returns null
 * unless a subclass supplies a prefab.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class BaseSpellVisualEffectHandler : BaseVisualEffectHandler {
    
    public BaseSpellVisualEffectHandler(string animationName, int subId) : base(animationName, subId) {
        
    }

    public override void AttachAnimationToTarget(AbstractCharacter target) {
        // If no prefab is registered for this animation name, the whole target effect is skipped.
        GameObject hall = TargetMagicSelector.FindPrefab(AnimationName);
        if (hall != null) {
            GameObject hall_instance = AttachToBottom(target, hall);
            Sprite spellEffectSprite = AtlasUtils.GetSpellEffectSprite(SubId);
            var icon = Unity3DHelper.FindInChild(hall_instance, "icon");
            if (icon != null) {
                if (spellEffectSprite != null) {
                    var particleSystemRenderer = icon.GetComponent<ParticleSystemRenderer>();
                    // Copies only the sprite's rectangle out of its atlas, so the particle
                    // material shows that one icon and not the whole atlas. For example, a 32x32
                    // sprite at (64, 0) becomes a separate 32x32 texture.
                    int spriteWidth = (int) spellEffectSprite.textureRect.width;
                    int spriteHeight = (int) spellEffectSprite.textureRect.height;

                    Texture2D temTexture = new Texture2D(spriteWidth, spriteHeight, TextureFormat.ARGB32, false);

                    Color[] pixels = spellEffectSprite.texture.GetPixels(
                        (int) spellEffectSprite.textureRect.x,
                        (int) spellEffectSprite.textureRect.y,
                        (int) spriteWidth,
                        (int) spriteHeight);

                    temTexture.SetPixels(pixels);
                    temTexture.Apply();

                    particleSystemRenderer.material.mainTexture = temTexture;
                } else {
                    // With no sprite for this SubId, the icon is hidden rather than left with its
                    // default texture.
                    icon.SetActive(false);
                }
            }
        }
    }

    public override void AttachParticles(AbstractCharacter gameObject) {
        // GameObject.Find matches only active scene objects by name, so without one nothing is
        // attached.
        GameObject particles = GameObject.Find(AnimationName);
        if (particles != null) {
            var magicAttacher = particles.GetComponent<MagicAttacher>();
            magicAttacher.MakeAttachments(gameObject);
        }
    }

    protected virtual GameObject GetEffectPrefab() {
        return null;
    }

    /// <summary>
    /// The new instance is both attached to the hand and returned, so the caller can hold on to it.
    /// </summary>
    public override GameObject ShowEffect(AbstractCharacter character) {
        var loadedEffect = GetEffectPrefab();
        if (loadedEffect != null) {
            var instantiateEffect = Object.Instantiate(loadedEffect) as GameObject;
            AttachToHand(character, instantiateEffect, ESlots.SlotType.RIGHTHANDSLOT);
            return instantiateEffect;
        }
        return null;
    }

}
