/*
 * Popup text placed 25 pixels above the top of a character's collider. It moves only with camera
 * shifts and destroys itself after one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class EffectMover: LifeChangeDisplay
{
    [SerializeField]
    protected Text EffectText;
  
    [SerializeField]
    protected int effectType;

    protected override void Start()
    {
        base.Start();

        CapsuleCollider coll = Character.CharacterCollider;

        // Collider top: half the height for a y-aligned capsule (direction 1), otherwise the
        // radius, then raised by the collider center.
        YSize = coll.direction == 1 ? coll.height / 2f : (float)coll.radius;

        YSize += coll.center.y;

        Vector3 screenPos = CombatLocationView.Instance.CombatCamera.WorldToScreenPoint(LastCharacterPosition +
                                                                                        new Vector3(0, YSize, 0));

        screenPos.y += 25;

        ScreenPosition = screenPos;


        LabelTransform.position = screenPos;

        Destroy(gameObject, 1.0f);
    }
}
