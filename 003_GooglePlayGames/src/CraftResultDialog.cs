/*
 * Shows a crafting result: a caption, a success message with the number created and the number of
 * attempts, and the resulting items. The close button calls Close directly, with no extra event.
 * Its listener is added in InitializeDialog, so each initialization adds one more listener.
 */
using Transport.Messages.Responses.User.Professions;
using UnityEngine;
using UnityEngine.UI;

public class CraftResultDialog : BaseModalDialog<CraftResultDialogResponseMessage> {
  [SerializeField]
  protected Text CaptionText;

  [SerializeField]
  protected Button CloseButton;

  [SerializeField]
  protected Text SuccessMessage;

  [SerializeField]
  protected Text ResultContainerCaption;

  [SerializeField]
  protected DialogDescriptionItemWidgetManager DescriptionItemWidgetManager;

  protected override void InitializeDialog(CraftResultDialogResponseMessage dialogParams) {
    CloseButton.onClick.AddListener(Close);
    ResourceStrings.LocalizeText(CaptionText, "professions.craft.dialog.caption");
    // The format arguments go in this order: created count, then attempt count, such as 3 and 5.
    ResourceStrings.LocalizeText(SuccessMessage,
                                 "professions.craft.dialog.successmessage",
                                 dialogParams.SuccessCreatedCount,
                                 dialogParams.TryCount);
    ResourceStrings.LocalizeText(ResultContainerCaption, "professions.craft.dialog.resultcaption");
    DescriptionItemWidgetManager.AddItems(dialogParams.DialogItems);
  }
}
