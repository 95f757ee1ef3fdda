/// <summary>
/// Registers four controllers resolved from the container, in this order: user menu, left bottom
/// menu, payment dialog, chat window.
/// </summary>
public class BasePlayerLoggedControllerInitializer : BaseControllerInitializer
{
    protected override void Init(UnityDI.Container container)
    {
        AddController(container.Resolve<UserMenuController>());
        AddController(container.Resolve<LeftBottomMenuController>());
        AddController(container.Resolve<PaymentDialogController>());
        AddController(container.Resolve<ChatWindowController>());
    }
}
