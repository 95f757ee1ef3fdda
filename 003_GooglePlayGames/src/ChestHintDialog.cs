/*
 * Hint dialog whose text is a format string filled with OpenDailyChestButton.GetRestSeconds();
 * Update re-formats it about once a second and destroys the dialog's GameObject once
 * OpenDailyChestButton.IsOpened() returns true.
 */
using UnityEngine;

public class ChestHintDialog : SimpleHintDialog
{
    private string BaseText;
    private float LastRefreshTime;

    protected override void InitializeDialog(
        SimpleHintDialogParams dialogParams)
    {
        base.InitializeDialog(dialogParams);

        // Kept raw so each refresh formats from the template, not from text that has already been
        // formatted.
        BaseText = dialogParams.Text;
        UpdateText();
        HintText.alignment = TextAnchor.MiddleCenter;
    }

    public void Update()
    {
        if (Time.time - LastRefreshTime >= 1f)
        {
            if (!OpenDailyChestButton.IsOpened())
            {
                UpdateText();
                LastRefreshTime = Time.time;
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }

    private void UpdateText()
    {
        HintText.text = string.Format(BaseText, OpenDailyChestButton.GetRestSeconds());
    }
}
