/*
 * Fixed parameters for a message box: the caption and message keys, their format arguments, a
 * button handler and an icon.
 */
using UnityEngine;

public class MessageBoxShowDialogParams
{
    private readonly string _caption;
    private readonly ButtonPressedHandler _handler;
    private readonly string _message;
    private readonly object[] _messageArgs;
    private readonly Sprite _icon;

    public MessageBoxShowDialogParams(string caption, Sprite icon, ButtonPressedHandler handler, bool needIcon, string message, params object[] messageArgs)
    {
        _caption = caption;
        // With needIcon true, a null icon is replaced by the default message-box icon. With false,
        // the icon stays null, which makes BaseMessageBox hide its image.
        if (needIcon)
        {
            _icon = icon ?? AtlasUtils.GetMessageBoxIcon(EMessageBoxIcon.DEFAULT);
        }
        else
        {
            _icon = null;
        }
        _handler = handler;
        _message = message;
        _messageArgs = messageArgs;
    }

    /// <summary>
    /// A shorter form that always asks for an icon, so passing a null icon here gives the default
    /// one.
    /// </summary>
    public MessageBoxShowDialogParams(string caption, Sprite icon, ButtonPressedHandler handler, string message, params object[] messageArgs)
        : this(caption, icon, handler, true, message, messageArgs)
    {
    }

    public string Caption { get { return _caption; } }

    public ButtonPressedHandler Handler { get { return _handler; } }

    public string Message { get { return _message; } }

    public object[] MessageArgs { get { return _messageArgs; } }

    public Sprite Icon { get { return _icon; } }
}
