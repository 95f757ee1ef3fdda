/*
 * Modal rating prompt. On initialisation it fills its decorative images with sprites from the
 * rate-dialog atlas, localizes its texts and wires three buttons; the dialog parameter is ignored.
 * Each button closes the dialog first and then raises ButtonClickEvent with Ok, Cancel or Later,
 * so subscribers run after Close has been called.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RateDialog : BaseModalDialog<UnityEngine.Object>
{
    [SerializeField]
    protected Image FonP1Image;
    [SerializeField]
    protected Image FonP2Image;
    [SerializeField]
    protected Image FonP3Image;
    [SerializeField]
    protected Image Star1Image;
    [SerializeField]
    protected Image Star2Image;
    [SerializeField]
    protected Image Star3Image;
    [SerializeField]
    protected Image Light2Image;
    [SerializeField]
    protected Image Light11Image;
    [SerializeField]
    protected Image Light12Image;
    [SerializeField]
    protected Image Star32Image;
    [SerializeField]
    protected Button OkButton;
    [SerializeField]
    protected Button CancelButton;
    [SerializeField]
    protected Button LaterButton;
    [SerializeField]
    protected Text DialogText;
    [SerializeField]
    protected Text OkButtonText;
    [SerializeField]
    protected Text CancelButtonText;
    [SerializeField]
    protected Text LaterButtonText;
    [SerializeField]
    protected Text CaptionText;

    /// <summary>
    /// Receives the player's choice after Close; with no subscriber, a click only closes the
    /// dialog.
    /// </summary>
    public event Action<ERateDialogAction> ButtonClickEvent;

    protected override void InitializeDialog(UnityEngine.Object dialogParams)
    {
        FonP1Image.sprite = AtlasUtils.GetRateDialogSprite("fon_p1");
        FonP2Image.sprite = AtlasUtils.GetRateDialogSprite("fon_p2");
        FonP3Image.sprite = AtlasUtils.GetRateDialogSprite("fon_p3");

        Star1Image.sprite = AtlasUtils.GetRateDialogSprite("star1");
        Star2Image.sprite = AtlasUtils.GetRateDialogSprite("star2");
        Star3Image.sprite = AtlasUtils.GetRateDialogSprite("star3");
        // Star32Image shares the star3 sprite with Star3Image.
        Star32Image.sprite = AtlasUtils.GetRateDialogSprite("star3");

        Light2Image.sprite = AtlasUtils.GetRateDialogSprite("light2");
        // Both light images load the same sprite key.
        Light11Image.sprite = AtlasUtils.GetRateDialogSprite("lght1");
        Light12Image.sprite = AtlasUtils.GetRateDialogSprite("lght1");

        ResourceStrings.LocalizeText(DialogText, "rate.dialog.text");
        ResourceStrings.LocalizeText(OkButtonText, "rate.dialog.ok.text");
        ResourceStrings.LocalizeText(CancelButtonText, "rate.dialog.cancel.text");
        ResourceStrings.LocalizeText(LaterButtonText, "rate.dialog.later.text");
        ResourceStrings.LocalizeText(CaptionText, "rate.dialog.caption.text");

        // Listeners are added on every InitializeDialog call, so initialising one instance twice
        // would raise the event twice per click.
        OkButton.onClick.AddListener(OkButtonClick);
        CancelButton.onClick.AddListener(CancelButtonClick);
        LaterButton.onClick.AddListener(LaterButtonClick);
    }

    private void LaterButtonClick()
    {
        Close();
        if (this.ButtonClickEvent != null)
            this.ButtonClickEvent(ERateDialogAction.Later);
    }

    private void CancelButtonClick()
    {
        Close();
        if (ButtonClickEvent != null)
            ButtonClickEvent(ERateDialogAction.Cancel);
    }

    private void OkButtonClick()
    {
        Close();
        if (ButtonClickEvent != null)
            ButtonClickEvent(ERateDialogAction.Ok);
    }
}
