/*
 * Registers the launch scene's two controllers and two views. Both views come from the
 * SceneControllersInitializer object, which the common setup also uses for IControllerContainer.
 */
using UnityDI;
using UnityEngine;
using UnityExtensions;

public class LaunchSceneDependencyContainerInitializer : BaseDependencyContainerInitializer
{
    protected override void InitializeControllers(Container container)
    {
        container.RegisterType<LaunchSceneController>();
        container.RegisterType<CreateCharacterController>();
    }

    protected override void InitializeScreenObjects(Container container)
    {
        container.RegisterSceneObject<LaunchSceneView>("SceneControllersInitializer");
        container.RegisterSceneObject<CreateCharacterView>("SceneControllersInitializer");
    }
}
