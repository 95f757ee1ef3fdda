/*
 * Resolves CreateCharacterController from the container and passes it to AddController.
 */
using UnityDI;

public class CreateCharacterControllerInitializer : BaseControllerInitializer
{
    protected override void Init(Container container)
    {
        AddController(container.Resolve<CreateCharacterController>());
    }
}
