/*
 * Registers entries shared across scenes: a long list of singletons, five common controller types,
 * and scene objects such as the Canvas, the top panel and the controller container. Initialize
 * adds the singletons first and then runs the base sequence of controllers, scene objects and
 * prototypes. As a result the singletons are in the container before any other entry from this
 * class.
 */
using UnityDI;
using UnityEngine;
using UnityExtensions;

public class CommonDependencyContainerInitializer : BaseDependencyContainerInitializer
{
    /// <summary>
    /// Singletons are not one of the base hooks, so this private step is reached only through the
    /// Initialize override. Interface pairs bind an abstraction to an implementation, for example
    /// IExternalStore to UnityIAPExternalStore and IPaymentService to PaymentService.
    /// </summary>
    private void InitializeSingletons(Container container)
    {
        container.RegisterSingleton<IUserData, UserData>();
        container.RegisterSingleton<SessionController>();
        container.RegisterSingleton<IChat, ChatImpl>();
        container.RegisterSingleton<ISceneLoader, SceneLoader>();
        container.RegisterSingleton<ChatController>();
        container.RegisterSingleton<SetupDialogController>();
        container.RegisterSingleton<ISpriteManager, SpriteManager>();
        container.RegisterSingleton<TransportBetweenScenesHolder>();
        container.RegisterSingleton<CharacterWearEngine>();
        container.RegisterSingleton<GeneralThingInfoDescriptionManager>();
        container.RegisterSingleton<ThingHintController>();
        container.RegisterSingleton<DailyBonusWindowController>();
        container.RegisterSingleton<DailyTasksWindowController>();
        container.RegisterSingleton<AdminMessagesController>();
        container.RegisterSingleton<CharacterDefaultMaterialsManager>();
        container.RegisterSingleton<AssetBundleFileInfoManager>();
        container.RegisterSingleton<ThingNamesTextAssetBundleManager>();
        container.RegisterSingleton<CombatSoundManager>();
        container.RegisterSingleton<DifferentSmallSoundManager>();
        container.RegisterSingleton<TutorialManager>();
        container.RegisterSingleton<UseClassSkillsTutorial>();
        container.RegisterSingleton<GameTime>();
        container.RegisterSingleton<IPaymentDialogModel, PaymentDialogModel>();
        container.RegisterSingleton<IExternalStore, UnityIAPExternalStore>();
        container.RegisterSingleton<IPaymentService, PaymentService>();
    }

    protected override void InitializeScreenObjects(Container container)
    {
        // DependencyContainer.ResolveController looks up IControllerContainer, and this
        // registration supplies it from the SceneControllersInitializer object.
        container.RegisterSceneObject<IControllerContainer>("SceneControllersInitializer");
        container.RegisterSceneObject<Canvas>("Canvas");
        container.RegisterSceneObject<HintPrefabsHolder>("HintManager");

        container.RegisterSceneObject<TopPanelView>("Canvas/TopPanel");
        container.RegisterSceneObject<IndicatorsRegenerationScheduler>("IndicatorsRegenerationSchedule");
    }

    protected override void InitializeControllers(Container container)
    {
        container.RegisterType<LeftBottomMenuController>();
        container.RegisterType<UserMenuController>();
        container.RegisterType<PaymentDialogController>();
        container.RegisterType<WaitCombatController>();
        container.RegisterType<ChatWindowController>();

        base.InitializeControllers(container);
    }

    public override void Initialize(Container container)
    {
        // This runs before base.Initialize, so the singletons are registered before the
        // controller, scene-object and prototype hooks of this class run.
        InitializeSingletons(container);
        base.Initialize(container);
    }
}
