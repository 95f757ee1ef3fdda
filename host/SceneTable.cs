using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    // Таблица сцен: для каждой EUnityScene только корневые объекты и компоненты, которые ищет код
    // (пути RegisterSceneObject, имена GameObject.Find, инициализаторы контроллеров и виды).
    // Сериализованные поля видов заполняет заглушка движка пустыми объектами.
    public static class SceneTable
    {
        public static void Register()
        {
            EngineLoop.Scenes.Clear();
            EngineLoop.Scenes[EUnityScene.Boot.ToString()] = Boot;
            // Вход скрыт, пока LaunchSceneView.ShowLoginControls его не покажет.
            EngineLoop.Scenes[EUnityScene.Launch.ToString()] = () =>
                Child(Root("SceneControllersInitializer", typeof(LaunchSceneControllerInitializer), typeof(LaunchSceneView)),
                    "LoginComponent", typeof(LoginComponent)).SetActive(false);
            EngineLoop.Scenes[EUnityScene.StaticLocation.ToString()] = () =>
            {
                Location(typeof(StaticLocationControllerInitializer), typeof(StaticLocationView));
            };
            EngineLoop.Scenes[EUnityScene.ChaoticAnnounceLocation.ToString()] = () =>
                Child(Location(typeof(ChaoticEnterfightControllerInitializer), typeof(StaticLocationView)),
                    "MainContainer/ScrollContainerMask/ScrollContainer", typeof(ChaoticEnterfightView));
            EngineLoop.Scenes[EUnityScene.QuestAnnounceLocation.ToString()] = () =>
                Child(Location(typeof(QuestEnterFightControllerInitializer), typeof(StaticLocationView)),
                    "MainContainer/ScrollContainerMask/ScrollContainer", typeof(QuestEnterFightView));
            EngineLoop.Scenes[EUnityScene.TeamAnnounceLocation.ToString()] = () =>
                Child(Location(typeof(TeamEnterFightControllerInitializer), typeof(StaticLocationView)),
                    "MainContainer/ScrollContainerMask/ScrollContainer", typeof(TeamEnterfightView));
            EngineLoop.Scenes[EUnityScene.ChaoticWait.ToString()] = () =>
            {
                Root("SceneControllersInitializer", typeof(ChaoticWaitControllerInitializer));
                var canvas = Root("Canvas", typeof(Canvas));
                Child(canvas, "Panel", typeof(CountdownTimer));
                Child(canvas, "ReturnButton", typeof(Button), typeof(BottomPanelButton));
                Lobby();
            };
            EngineLoop.Scenes[EUnityScene.QuestCombatWait.ToString()] = () =>
            {
                Root("SceneControllersInitializer", typeof(QuestWaitCombatControllerInitializer));
                Root("Canvas", typeof(Canvas), typeof(QuestWaitCombatView));
                Lobby();
            };
            EngineLoop.Scenes[EUnityScene.GlobalMapLocation.ToString()] = () =>
            {
                Location(typeof(GlobalMapControllerInitialized), typeof(GlobalMapLocationView));
            };
            EngineLoop.Scenes[EUnityScene.CombatLocation.ToString()] = Combat;
            EngineLoop.Scenes[EUnityScene.CreateCharacter.ToString()] = () =>
            {
                Root("SceneControllersInitializer", typeof(CreateCharacterControllerInitializer), typeof(CreateCharacterView));
                Root("Canvas", typeof(Canvas));
                Root("Main Camera", typeof(Camera), typeof(Animator)).tag = "MainCamera";
            };
            EngineLoop.Scenes[EUnityScene.FatalError.ToString()] = () =>
                Root("FatalErrorScene", typeof(FatalErrorSceneScript));
        }

        // Объекты, что живут всю игру (IndestructibleObject делает DontDestroyOnLoad).
        public static void Boot()
        {
            Root("Bootstrap", typeof(Bootstrap));
            Root("NetworkConnection", typeof(NetworkConnection), typeof(IndestructibleObject));
            Root("AssetLoader", typeof(AssetLoader), typeof(IndestructibleObject));
            Root("RemoteImageLoader", typeof(RemoteImageLoader), typeof(IndestructibleObject));
            Root("VisualPrefabsHolder", typeof(VisualPrefabsHolder), typeof(IndestructibleObject));
            Root("AudioManager", typeof(AudioManager), typeof(IndestructibleObject));
            Root("IndicatorsRegenerationSchedule", typeof(IndicatorsRegenerationScheduler), typeof(IndestructibleObject));
            Root("HintManager", typeof(HintPrefabsHolder), typeof(IndestructibleObject));
        }

        // Общее для локаций после входа: инициализатор, вид и холст с верхней и нижней панелями.
        private static GameObject Location(Type initializer, Type view)
        {
            Root("SceneControllersInitializer", initializer, view);
            Root("Main Camera", typeof(Camera), typeof(CameraControl)).tag = "MainCamera";
            var canvas = Root("Canvas", typeof(Canvas));
            Child(canvas, "TopPanel", typeof(TopPanelView));
            Child(canvas, "NpcFaces/ContentMask", typeof(NpcFacesGrid), typeof(NpcFaceWidgetManager));
            Child(canvas, "BottomPanel", typeof(BottomPanel));
            Child(canvas, "LeftEnchantmentsPanel/EnchantmentsGrid", typeof(EnchantmentsPanel));
            Child(canvas, "UserCurrencyPanel", typeof(UserCurrencyPanel));
            return canvas;
        }

        private static void Combat()
        {
            Root("SceneControllersInitializer", typeof(CombatLocationControllerInitializer), typeof(CombatLocationView));
            Root("Main Camera", typeof(Camera)).tag = "MainCamera";
            Root("HexGrid", typeof(HexGrid), typeof(HexGridControl), typeof(CameraControl));
            Root("PhaseTimer", typeof(PhaseTimerScript));
            Root("TargetEffects", typeof(TargetMagicSelector));
            Root("LifeManaPanel");
            var canvas = Root("Canvas", typeof(Canvas), typeof(CombatInterfaceView));
            var panel = Child(canvas, "CombatCommandPanel");
            Child(panel, "AttackButton", typeof(Button), typeof(AttackButton));
            foreach (var name in new[] { "DodgesButton", "MasteriesButton", "UsedThingsButton" })
                Child(panel, name, typeof(Button), typeof(SimpleSectorButtonSelector));
            Child(panel, "SpellsButton", typeof(Button), typeof(ComplexSectorButtonSelector));
            Child(canvas, "EndPhaseButton", typeof(Button), typeof(EndPhaseButton));
            var bar = Child(canvas, "TimerBar");
            Child(bar, "TimeBarWrapper", typeof(ThreeStateBarIndicator));
            Child(bar, "PhaseText", typeof(Text));
            var confirm = Child(canvas, "ConfirmActionDialog", typeof(ConfirmActionDialog));
            Child(confirm, "CancelButton", typeof(Button), typeof(ButtonClickCallback));
            Child(confirm, "ConfirmButton", typeof(Button), typeof(ButtonClickCallback));
            Child(canvas, "MyCharacterPlaceHolder", typeof(AbstractCharacterPanel));
            Child(canvas, "SelectedCharacterPlaceHolder", typeof(AbstractCharacterPanel));
        }

        // Места персонажей в зале ожидания: дети "chars" с именами вида p1.
        private static void Lobby()
        {
            var chars = Root("chars");
            for (int i = 1; i <= 6; i++)
                Child(chars, "p" + i);
        }

        private static GameObject Root(string name, params Type[] components)
        {
            return new GameObject(name, components);
        }

        private static GameObject Child(GameObject parent, string path, params Type[] components)
        {
            var transform = parent.transform;
            var parts = path.Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                var next = transform.Find(parts[i]);
                if (next == null)
                {
                    var go = i == parts.Length - 1 ? new GameObject(parts[i], components) : new GameObject(parts[i]);
                    go.transform.SetParent(transform, false);
                    next = go.transform;
                }
                transform = next;
            }
            return transform.gameObject;
        }
    }
}
