/*
 * Skill icon cell that opens a skill hint on click when NeedShowHint is set. Initialize wires the
 * icon's click to IconClick and adds a click sound and a HintHolder once. The data overload then
 * copies the id and counter into SkillId, Level and the holder, and IconClick sends those values
 * to the hint provider with the button's screen position.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillIconWithDescription : CounteredIconWithDescription
{
    [SerializeField] protected bool NeedShowHint = true;

    private HintHolder _hintHolder;
    
    public int SkillId { get; set; }

    public int Level
    {
        get; set;
    }

    public override void Initialize(Sprite icon, int counter, bool forceShowCounter, string label)
    {
        base.Initialize(icon, counter, forceShowCounter, label);
        InteractiveIcon.SetFrameColor(Color.white);
        InteractiveIcon.SetInteractable(true);
        // Clearing subscribers before adding IconClick stops repeated Initialize calls from
        // stacking handlers; with NeedShowHint off, the icon keeps no handler.
        InteractiveIcon.RemoveAllListeners();
        if (NeedShowHint)
        {
            InteractiveIcon.ButtonClickEvent += IconClick;
            var button = InteractiveIcon.GetButton();
            if (button != null)
            {
                GameObject buttonObject = button.gameObject;
                if (buttonObject.GetComponent<ButtonClickSound>() == null)
                {
                    buttonObject.AddComponent<ButtonClickSound>();
                }
            }

            if (_hintHolder == null)
            {
                _hintHolder = gameObject.AddComponent<HintHolder>();
                _hintHolder.HintType = EHintType.SKILL;
            }
        }
    }

    private void IconClick(int id)
    {
        // A null camera makes the button's world position serve as screen coordinates, as on an
        // overlay canvas.
        Vector2 targetScreenPoint = RectTransformUtility.WorldToScreenPoint(null, InteractiveIcon.GetButton().transform.position);
        HintManager.GetHintProvider(EHintType.SKILL).ShowHint(EHintType.SKILL, SkillId, Level, (Vector3) targetScreenPoint);
    }

    public override void Initialize(IconWithDescriptionData data)
    {
        base.Initialize(data);
        SkillId = data.Id;
        Level = data.Counter;

        if (NeedShowHint && _hintHolder != null)
        {
            _hintHolder.Id = data.Id;
            _hintHolder.SubId = data.Counter;
        }
    }
}
