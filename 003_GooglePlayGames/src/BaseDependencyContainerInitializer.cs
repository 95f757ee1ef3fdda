/*
 * Sets up a container in a fixed order: Initialize calls the controller, scene-object and
 * prototype hooks in that sequence, and each hook does nothing until a subclass overrides it.
 */
using UnityDI;
using UnityEngine;

public class BaseDependencyContainerInitializer : IDependencyContainerInitializer
{
    protected virtual void InitializeControllers(Container container)
    {
    }

    protected virtual void InitializeScreenObjects(Container container)
    {
    }

    protected virtual void InitializePrototypes(Container container)
    {
    }

    public virtual void Initialize(Container container)
    {
        InitializeControllers(container);
        InitializeScreenObjects(container);
        InitializePrototypes(container);
    }
}
