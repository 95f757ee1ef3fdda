/*
 * Wraps the end-phase button: clicks are forwarded to EndPhasePressedCallback subscribers, and
 * Enable and Disable switch interactability and the background sprite together.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using Cout = System.Console;


public class EndPhaseButton : MonoBehaviour
{
    [SerializeField]
    protected Image BackgroundImage;
    [SerializeField]
    protected Button EndButton;
    [SerializeField]
    protected Sprite EnabledSprite;
    [SerializeField]
    protected Sprite DisabledSprite;

    #region Events
    public event Action EndPhasePressedCallback;
    #endregion

    public void Awake()
    {
        // The listener is added once in Awake, so each click calls OnClick exactly once.
        EndButton.onClick.AddListener(OnClick);
    }

    public void OnClick()
    {
        // With no subscribers a click does nothing.
        if (EndPhasePressedCallback != null)
        {
            EndPhasePressedCallback();
        }
    }

    public void Disable()
    {
        EndButton.interactable = false;
        BackgroundImage.sprite = DisabledSprite;
    }

    public void Enable()
    {
        EndButton.interactable = true;
        BackgroundImage.sprite = EnabledSprite;
    }
}
