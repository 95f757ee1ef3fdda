/*
 * Adds a cancel button to the message box. Pressing it reports MB_CANCEL through the shared
 * OnButtonClick path, so the handler fires and auto-close applies just as for OK.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BaseConfirmMessageBox<TParams> : BaseMessageBox<TParams> where TParams : MessageBoxShowDialogParams
{
    [SerializeField]
    protected Button MbCancelButton;

    protected override void InitializeDialog(TParams dialogParams)
    {
        base.InitializeDialog(dialogParams);

        MbCancelButton.onClick.AddListener(OnCancelButtonClick);
    }

    private void OnCancelButtonClick()
    {
        OnButtonClick(EMessageBoxResult.MB_CANCEL);
    }
}
