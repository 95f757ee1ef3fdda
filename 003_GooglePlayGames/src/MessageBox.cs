/// <summary>
/// Plain message box that has only the OK button from its base.
/// </summary>
public class MessageBox : BaseMessageBox<MessageBoxShowDialogParams>
{
}
