/*
 * Widget list of dialog description items; adds nothing to WidgetManager.
 */
using Transport.Messages.Common.Descriptions.Dialogs;

public class DialogDescriptionItemWidgetManager : WidgetManager<DialogDescriptionItemWidget, DialogDescriptionItemMessage>
{
    public DialogDescriptionItemWidgetManager()
    {
    }
}
