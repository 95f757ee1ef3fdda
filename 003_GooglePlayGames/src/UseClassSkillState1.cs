/*
 * Waits for a message 335 after Init and completes the state, showing nothing meanwhile; Destroy
 * removes the listener.
 */
using UnityEngine;

public class UseClassSkillState1 : TutorialStateBase
{
    public UseClassSkillState1()
    {
    }

    public override void Show()
    {
    }

    public override void Destroy()
    {
        NetworkConnection.Instance.RemoveMessageListener(335, userLevelUpResponseHandler);
        base.Destroy();
    }

    public override void Init()
    {
        base.Init();
        NetworkConnection.Instance.AddMessageListener(335, userLevelUpResponseHandler);
    }

    private void userLevelUpResponseHandler(object msg)
    {
        // The message content is ignored; its arrival alone completes the state.
        FireOncompleteEvent();
    }

    public override bool IsPersistent
    {
        get
        {
            return true;
        }
    }
}
