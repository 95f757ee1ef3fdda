/*
 * Sets up the global map location: the base non-combat controllers, then the location loader, then
 * the map controller.
 */
using Transport.Messages.Responses.Newmap;
using UnityDI;

public class GlobalMapControllerInitialized : BaseNonCombatLocationControllerInitializer
{
    protected override void Init(Container container)
    {
        base.Init(container);

        AddController(container.Resolve<GlobalMapLocationLoadController>());
        AddController(container.Resolve<GlobalMapController>());
    }
}
