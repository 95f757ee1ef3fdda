/*
 * Adds the static location load controller after the base non-combat controllers.
 */
using UnityDI;

public class StaticLocationControllerInitializer : BaseNonCombatLocationControllerInitializer
{
    protected override void Init(Container container)
    {
        base.Init(container);

        AddController(container.Resolve<StaticLocationLoadController>());
    }
}
