/*
 * Builds one static container lazily. The first GetContainer call creates it and passes it through
 * each initializer in list order, and later calls return the same instance. ResolveController
 * fetches the scene's IControllerContainer from that container and asks it for the controller.
 */
using System.Collections.Generic;
using UnityDI;
using UnityEngine;
using UnityExtensions;

public static class DependencyContainer
{
    /// <summary>
    /// Every initializer writes into the same container, from Common first to TeamLocation last.
    /// </summary>
    private static readonly IList<IDependencyContainerInitializer> Initializers = new List<IDependencyContainerInitializer>
    {
        new CommonDependencyContainerInitializer(),
        new LaunchSceneDependencyContainerInitializer(),
        new StaticLocationDependencyContainerInitializer(),
        new CombatLocationDependencyContainerInitializer(),
        new ChaoticLocationDependencyInitializer(),
        new QuestCombatDependencyInitializer(),
        new GlobalMapDependencyContainerInitializer(),
        new TeamLocationDependencyInitializer()
    };

    private static Container _container;

    public static Container GetContainer()
    {
        if (_container == null)
        {
            _container = new Container();
            foreach (IDependencyContainerInitializer initializer in Initializers)
            {
                initializer.Initialize(_container);
            }
        }

        return _container;
    }

    public static T ResolveController<T>() where T : IController
    {
        try
        {
            // This reads _container directly, so GetContainer must have run first. A lookup that
            // throws ContainerException yields default(T), which is null when T is a class.
            var controllerContainer = _container.Resolve<IControllerContainer>();
            return controllerContainer.GetController<T>();
        }
        catch (ContainerException)
        {
            return default(T);
        }
    }
}
