using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A hint showing one text.
/// </summary>
public class SimpleHintDialog : BaseModalDialog<SimpleHintDialogParams>
{
    [SerializeField] protected Text HintText;

    /// <summary>
    /// Left empty so the hint keeps its own size instead of filling the canvas.
    /// </summary>
    public override void Start()
    {
        //do not call super.Start()
    }

    protected override void InitializeDialog(SimpleHintDialogParams dialogParams)
    {
        HintText.text = dialogParams.Text;
    }
}
