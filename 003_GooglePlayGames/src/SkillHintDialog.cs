/*
 * Shows a skill hint as a modal dialog. It fills the CounteredIconWithDetailDescription on the
 * same object and gives it a white, non-clickable frame and a fixed width of 400.
 */
using UnityEngine;

public class SkillHintDialog : BaseModalDialog<SkillHintDialogParams>
{
    public override void Start()
    {
        //do not call super.Start()
    }

    protected override void InitializeDialog(SkillHintDialogParams dialogParams)
    {
        var skill = GetComponent<CounteredIconWithDetailDescription>();
        // This overload forces the counter visible, so a level of 1 is shown.
        skill.Initialize(dialogParams.Icon, dialogParams.Counter, dialogParams.Label, dialogParams.Description);
        skill.InteractiveIcon.SetFrameColor(Color.white);
        skill.InteractiveIcon.SetInteractable(false);
        ((RectTransform) transform).sizeDelta = new Vector2(400, 0);
    }
}
