/*
 * Adds chaotic-location entries to the shared container: three controller types, with
 * ILocationLoadController bound to StaticLocationLoadController, and three scene objects located
 * by their path in the scene hierarchy. Only the controller and scene-object hooks are overridden,
 * so the prototype hook stays empty.
 */
using UnityDI;
using UnityEngine;
using UnityExtensions;

public class ChaoticLocationDependencyInitializer : BaseDependencyContainerInitializer
{
    protected override void InitializeControllers(Container container)
    {
        container.RegisterType<ChaoticEnterFightController, ChaoticEnterFightController>();
        container.RegisterType<ILocationLoadController, StaticLocationLoadController>();
        container.RegisterType<ChaoticWaitController, ChaoticWaitController>();
    }

    protected override void InitializeScreenObjects(Container container)
    {
        container.RegisterSceneObject<BaseEnterfightView>("Canvas/MainContainer/ScrollContainerMask/ScrollContainer");
        container.RegisterSceneObject<CountdownTimer>("Canvas/Panel");
        container.RegisterSceneObject<BottomPanelButton>("Canvas/ReturnButton");
    }
}
