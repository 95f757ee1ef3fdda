/*
 * On Unity's Start, a subclass's Init registers controllers from the shared container through
 * AddController, and then the scene loader is told the scene has loaded. OnDestroy forwards to
 * every registered controller in registration order. GetController returns the first registered
 * controller of type T, or default(T) when none matches.
 */
using System.Collections.Generic;

using UnityEngine;

using UnityDI;

// Base class for initializing controllers
public abstract class BaseControllerInitializer : MonoBehaviour, IControllerContainer
{
    private readonly IList<IController> _controllers = new List<IController>(); 

    protected abstract void Init(Container container);

    public void Start()
    {
        Init(DependencyContainer.GetContainer());
        DependencyContainer.GetContainer().Resolve<ISceneLoader>().SceneLoaded();
    }

    protected void AddController(IController controller)
    {
        _controllers.Add(controller);
    }

    public void OnDestroy()
    {
        foreach (var controller in _controllers)
        {
            controller.OnDestroy();
        }
    }

    public T GetController<T>() where T : IController
    {
        foreach (var controller in _controllers)
        {
            if (controller is T)
            {
                return (T) controller;
            }
        }
        return default(T);
    }
}
