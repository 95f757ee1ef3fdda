/*
 * Registers only the team enter-fight controller, mapped to itself; the other setup hooks stay
 * empty.
 */
using UnityDI;
using UnityEngine;
using UnityExtensions;

public class TeamLocationDependencyInitializer : BaseDependencyContainerInitializer
{
    protected override void InitializeControllers(Container container)
    {
        container.RegisterType<TeamEnterFightController, TeamEnterFightController>();
    }
}
