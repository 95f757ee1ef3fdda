/// <summary>
/// Message box with OK and cancel buttons, using the plain parameter type.
/// </summary>
public class ConfirmMessageBox : BaseConfirmMessageBox<MessageBoxShowDialogParams>
{

}
