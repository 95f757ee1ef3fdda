/*
 * Floating number that starts at the character's top, offset sideways, and rises 100 pixels per
 * second. At 150 pixels above its start it destroys itself, fading over the last part of the
 * climb.
 */
using UnityEngine;

public class LifeChangeDisplayNegative : LifeChangeDisplay
{
    private float maxY;
    private float startY;

    protected override void Start()
    {
        base.Start();

        CapsuleCollider coll = Character.CharacterCollider;

        YSize = coll.direction == 1 ? coll.height / 2f : (float)coll.radius;
     
        // The sideways offset uses the other capsule dimension: the radius for an upright capsule,
        // half the height otherwise. It is added as screen pixels.
        float displayOffset = coll.direction == 1 ? (float)coll.radius : coll.height / 2f;
     
        YSize += coll.center.y;

        Vector3 screenPos = CombatLocationView.Instance.CombatCamera.WorldToScreenPoint(LastCharacterPosition +
                                                                                        new Vector3(0, YSize, 0));

        ScreenPosition = screenPos;

        startY = screenPos.y;
      
        screenPos.x += displayOffset;
      
        LabelTransform.position = screenPos;
       
        maxY = LabelTransform.position.y + 150;
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();
      
        Vector3 newPos = LabelTransform.position;
      
        if(newPos.y < maxY)
        {
            newPos.y += Time.deltaTime * 100;
           
            // k falls from 1 at startY to 0 at maxY, 150 pixels up. Alpha follows k only below
            // 0.6, so the text stays opaque for the first 60 pixels.
            float k = (maxY - newPos.y) / (maxY - startY);
           
            if(k < 0.6f)
            {
                var newColor = text.color;
                newColor.a = k;
                text.color = newColor;
            }
            
            LabelTransform.position = newPos;
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
