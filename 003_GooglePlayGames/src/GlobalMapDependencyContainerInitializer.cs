/*
 * Registers the global map's load controller and map controller after the empty base hook; it adds
 * no scene objects or prototypes.
 */
using UnityDI;
using UnityEngine;
using UnityExtensions;

public class GlobalMapDependencyContainerInitializer : BaseDependencyContainerInitializer
{
    protected override void InitializeControllers(Container container)
    {
        base.InitializeControllers(container);
        container.RegisterType<GlobalMapLocationLoadController>();
        container.RegisterType<GlobalMapController>();
    }
}
