/*
 * Floating number that starts 150 pixels above the character's top, shifted right by a quarter of
 * its own width. It sinks 100 pixels per second to the anchor, fading on the way, and destroys
 * itself there.
 */
using UnityEngine;

public class LifeChangeDisplayPositive : LifeChangeDisplay
{
    private float maxY;
    
    private float startY;
    
    protected override void Start()
    {
        base.Start();

        CapsuleCollider coll = Character.CharacterCollider;
       
        YSize = coll.direction == 1 ? coll.height / 2f : (float)coll.radius;
       
        YSize += coll.center.y;

        Vector3 screenPos = CombatLocationView.Instance.CombatCamera.WorldToScreenPoint(LastCharacterPosition +
                                                                                        new Vector3(0, YSize, 0));
        ScreenPosition = screenPos;
        
        // maxY is the lower end of travel here: the anchor's screen height that the label descends
        // to.
        maxY = screenPos.y;
        
        screenPos.y += 150;
        
        startY = screenPos.y;
        
        screenPos.x += ((RectTransform)LabelTransform).sizeDelta.x / 4;
        
        LabelTransform.position = screenPos;
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();
     
        Vector3 newPos = LabelTransform.position;
        
        if(newPos.y > maxY)
        {
            newPos.y -= Time.deltaTime * 100;
            
            // k goes from 1 at the start to 0 at the anchor. Fading begins below 0.6, after the
            // first 60 of the 150 pixels.
            float k = (newPos.y - maxY) / (startY - maxY);
            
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
