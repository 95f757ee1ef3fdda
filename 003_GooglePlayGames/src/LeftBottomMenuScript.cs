/*
 * Turns clicks on four menu buttons into C# events that other code subscribes to. It also lets
 * callers show or hide the whole menu, lock some buttons, and toggle the chat button's animation.
 * Awake attaches each button's onClick to its own raiser. Each raiser invokes its event only when
 * it has at least one subscriber, so a click with no listeners does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LeftBottomMenuScript : MonoBehaviour
{
    [SerializeField]
    protected Button                ChatMenuButton;
    [SerializeField]
    public Button                   InventoryMenuButton;
    [SerializeField]
    protected Button                SetupMenuButton;
    [SerializeField]
    protected Button                DailyQuestsButton;

    [SerializeField]
    protected Animator              ChatButtonAnimator;

    public event Action ChatButtonClickedEvent;
    public event Action InventoryButtonClickedEvent;
    public event Action SetupButtonClickedEvent;
    public event Action DailyQuestsButtonClickedEvent;

    public void Awake()
    {
        ChatMenuButton.onClick.AddListener(OnChatButtonClickedEvent);
        InventoryMenuButton.onClick.AddListener(OnInventoryButtonClickedEvent);
        SetupMenuButton.onClick.AddListener(OnSetupButtonClickedEvent);
        // Daily quests uses a private, non-virtual raiser, so unlike the other three buttons,
        // subclasses cannot override it.
        DailyQuestsButton.onClick.AddListener(FireDailyQuestsButtonClickedEvent);
    }

    protected virtual void OnChatButtonClickedEvent()
    {
        if (ChatButtonClickedEvent != null)
        {
            ChatButtonClickedEvent();
        }
    }

    protected virtual void OnInventoryButtonClickedEvent()
    {
        if (InventoryButtonClickedEvent != null)
        {
            InventoryButtonClickedEvent();
        }
    }

    protected virtual void OnSetupButtonClickedEvent()
    {
        if (SetupButtonClickedEvent != null)
        {
            SetupButtonClickedEvent();
        }
    }

    /// <summary>
    /// Also disables the daily quests button, while setup stays clickable; nothing in this class
    /// turns these buttons back on.
    /// </summary>
    public void DisableChatAndInventory()
    {
        ChatMenuButton.interactable = false;
        InventoryMenuButton.interactable = false;

        DailyQuestsButton.interactable = false;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }
    
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void FireDailyQuestsButtonClickedEvent()
    {
        if (DailyQuestsButtonClickedEvent != null)
            DailyQuestsButtonClickedEvent();
    }


    /// <summary>
    /// Sets the Animator bool parameter "anim", which the chat button's animator controller must
    /// define.
    /// </summary>
    public void SetAnimatorActive(bool active)
    {
        ChatButtonAnimator.SetBool("anim", active);
    }
}
