/*
 * Registers the quest combat controllers, each mapped to its own concrete type, and
 * QuestWaitCombatView from the Canvas object; prototypes stay empty.
 */
using UnityDI;
using UnityEngine;
using UnityExtensions;

public class QuestCombatDependencyInitializer : BaseDependencyContainerInitializer
{
    protected override void InitializeControllers(Container container)
    {
        container.RegisterType<QuestEnterFightController, QuestEnterFightController>();
        container.RegisterType<QuestWaitCombatController, QuestWaitCombatController>();
    }

    protected override void InitializeScreenObjects(Container container)
    {
        container.RegisterSceneObject<QuestWaitCombatView>("Canvas");
    }
}
