/*
 * Message box parameters plus an optional key for a closing line. The header sprite is passed as
 * the base icon, so an icon is always present.
 */
using UnityEngine;

public class MessageBoxWithHeaderShowDialogParams: MessageBoxShowDialogParams
{
    private readonly string _finalizeText;

    public MessageBoxWithHeaderShowDialogParams(string caption, Sprite headerSprite, ButtonPressedHandler handler, string message, string finalizeText, params object[] messageArgs) 
        : base(caption, headerSprite, handler, message, messageArgs)
    {
        _finalizeText = finalizeText;
    }

    public string FinalizeText { get { return _finalizeText; } }
}
