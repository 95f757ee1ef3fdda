/*
 * Builds every scene as bare GameObjects carrying only the components the game code looks up, with
 * one builder stored per EUnityScene name in EngineLoop.Scenes. Register has to run before
 * EngineLoop.Build loads a scene, and Program.Start calls Register and then builds Boot. Boot
 * creates the long-lived services and fills VisualPrefabsHolder with prefabs built by hand.
 * Location, Announces and Lobby lay out the parts that several scenes share. Child walks slash
 * paths and creates only the missing steps, so later calls can add to a hierarchy that already
 * exists. SetField writes private serialized fields through reflection.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    // Таблица сцен: для каждой EUnityScene только корневые объекты и компоненты, которые ищет код
    // (пути RegisterSceneObject, имена GameObject.Find, инициализаторы контроллеров и виды).
    // Сериализованные поля видов заполняет заглушка движка пустыми объектами.
    public static class SceneTable
    {
        /// <summary>
        /// Clearing first drops builders left over from an earlier start, because Program.Start
        /// runs Register on every start.
        /// </summary>
        public static void Register()
        {
            EngineLoop.Scenes.Clear();
            // Keys are the enum names as strings; Program.Start also passes Boot directly to
            // EngineLoop.Build.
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
            {
                // Announces returns the ScrollContainer that carries the view, so view.gameObject
                // is that list object, and the create panel hangs under it.
                var view = Announces(typeof(ChaoticEnterfightControllerInitializer), typeof(ChaoticEnterfightView), typeof(ChaoticEnterfightButtonView), true)
                    .GetComponent<ChaoticEnterfightView>();
                // Панель создания: в группе значение несёт имя переключателя; кнопки связаны с видом в сцене.
                var panel = Child(view.gameObject, "CreateAnnouncePanel");
                // Each call adds a ToggleGroup child named after the setting, holding one Toggle
                // per value with only the first one on: RoundTime starts at 30, WaitTime at 1 and
                // MaxPlayers at 4.
                Options(panel, "RoundTime", "30", "60", "90");
                Options(panel, "WaitTime", "1", "3", "5");
                Options(panel, "MaxPlayers", "4", "6", "8", "10");
                Child(panel, "Elite", typeof(Toggle));
                Child(panel, "OkButton", typeof(Button)).GetComponent<Button>().onClick.AddListener(view.CreateAnnounceOkClick);
                Child(panel, "CancelButton", typeof(Button)).GetComponent<Button>().onClick.AddListener(view.CreateAnnounceCancelClick);
                // Deactivated after all its children exist, so the whole panel starts hidden.
                panel.SetActive(false);
            };
            EngineLoop.Scenes[EUnityScene.QuestAnnounceLocation.ToString()] = () =>
                Announces(typeof(QuestEnterFightControllerInitializer), typeof(QuestEnterFightView), typeof(QuestCombatButtonView), true);
            // Passing false gives the team hall no CreateButton.
            EngineLoop.Scenes[EUnityScene.TeamAnnounceLocation.ToString()] = () =>
                Announces(typeof(TeamEnterFightControllerInitializer), typeof(TeamEnterfightView), typeof(QuestCombatButtonView), false);
            EngineLoop.Scenes[EUnityScene.ChaoticWait.ToString()] = () =>
            {
                // The wait scenes use a bare Canvas instead of the Location layout, plus the Lobby
                // seats.
                Root("SceneControllersInitializer", typeof(ChaoticWaitControllerInitializer));
                var canvas = Root("Canvas", typeof(Canvas));
                Child(canvas, "Panel", typeof(CountdownTimer));
                Child(canvas, "ReturnButton", typeof(Button), typeof(BottomPanelButton));
                Lobby();
            };
            EngineLoop.Scenes[EUnityScene.QuestCombatWait.ToString()] = () =>
            {
                Root("SceneControllersInitializer", typeof(QuestWaitCombatControllerInitializer));
                var canvas = Root("Canvas", typeof(Canvas), typeof(QuestWaitCombatView));
                var start = Child(canvas, "StartCombatButton", typeof(Button));
                Child(start, "Text", typeof(Text));
                // The start button exists but starts inactive.
                start.SetActive(false);
                Lobby();
            };
            EngineLoop.Scenes[EUnityScene.GlobalMapLocation.ToString()] = () =>
            {
                Location(typeof(GlobalMapControllerInitialized), typeof(GlobalMapLocationView));
                // Вершины карты (в игре они в бандле карты): имя = id вершины, дети selection и monster_container.
                for (int i = 0; i < 8; i++)
                {
                    // Eight root vertices named 0 to 7 and spaced 10 units apart on x; vertex 3,
                    // for example, sits at (30, 0, 0).
                    var vertex = Root(i.ToString(), typeof(BoxCollider));
                    vertex.transform.position = new Vector3(i * 10, 0, 0);
                    Child(vertex, "selection", typeof(SpriteRenderer));
                    Child(vertex, "monster_container");
                }
            };
            EngineLoop.Scenes[EUnityScene.CombatLocation.ToString()] = Combat;
            EngineLoop.Scenes[EUnityScene.CreateCharacter.ToString()] = () =>
            {
                var view = Root("SceneControllersInitializer", typeof(CreateCharacterControllerInitializer), typeof(CreateCharacterView));
                // Переключатели пола (мужской включён) и расы/класса в своих группах, как в сцене.
                Toggles(Child(view, "GenderSelector", typeof(ToggleGroup)), 2, typeof(DefaultButtonViewImpl));
                // Toggles gives each selector its count of Toggle children (2 for gender, 6 for
                // race and class) and turns on only Toggle0.
                Toggles(Child(view, "RaceClassSelectorPanel", typeof(ToggleGroup)), 6, typeof(RoundButtonWithSelection), typeof(CreateCharacterSelectorButton));
                Root("Canvas", typeof(Canvas));
                // The MainCamera tag is what makes Camera.main return this camera.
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
            var prefabs = Root("VisualPrefabsHolder", typeof(VisualPrefabsHolder), typeof(IndestructibleObject)).GetComponent<VisualPrefabsHolder>();
            // Окна помощника ищутся по абстрактному HelperBase: у заготовок свой наследник.
            prefabs.HelperBigPrefab = Prefab("HelperBigPrefab", typeof(RectTransform), typeof(HelperBig));
            prefabs.HelperSmallPrefab = Prefab("HelperSmallPrefab", typeof(RectTransform), typeof(HelperSmall));
            // Окно чата целое (не пустышка): снимок фона ищет канвасы, а окно панель получателя, через GetComponent(InChildren).
            prefabs.ChatWindowPrefab = Prefab("ChatWindowPrefab", typeof(RectTransform), typeof(ChatWindow), typeof(BackgroundScreenshotMaker));
            // ChatInputGroup is added under the chat window prefab, which sets it apart from bare
            // prefabs.
            Child(prefabs.ChatWindowPrefab, "ChatInputGroup", typeof(RectTransform));
            // Строки чата: текст со ссылками на имена и невидимая кнопка над ним, что ловит касание ссылки.
            prefabs.ChatPanelContentPrefab = Prefab("ChatPanelContentPrefab", typeof(RectTransform), typeof(ChatPanelContent));
            var scroller = Child(prefabs.ChatPanelContentPrefab, "TextScroller", typeof(RectTransform), typeof(TextScroller));
            var lines = Child(scroller, "Text", typeof(TextWithEvents));
            ((RectTransform)lines.transform).sizeDelta = ((RectTransform)scroller.transform).sizeDelta = new Vector2(800, 400);
            Child(lines, "TextButton", typeof(TextButton));
            // Панель умений: деревья классовых (8 узлов, 7 связей) и элитных (6 узлов, 5 связей) умений — отдельные префабы.
            var skills = Prefab("UserMenuSkillPanelContent", typeof(RectTransform), typeof(UserMenuSkillPanelContent));
            EngineLoop.SetPlaceholder(skills, true);
            // The class tree gets 8 nodes and 7 links and the elite tree 6 and 5, since SkillTree
            // always makes one link fewer than nodes.
            SetField(skills.GetComponent<UserMenuSkillPanelContent>(), "ClassSkillsTreePanelPrefab", SkillTree(8, ESkillTopology.ClassSkills));
            SetField(skills.GetComponent<UserMenuSkillPanelContent>(), "EliteSkillsTreePanelPrefab", SkillTree(6, ESkillTopology.EliteSkills));
            prefabs.UserMenuSkillPanelContentPrefab = skills;
            // Меню персонажа: обучение умениям класса ищет вкладки по номерам детей (окно → 1 → 0 → 1).
            var window = Prefab("UserMenuPanelContentWindowPrefab", typeof(RectTransform), typeof(BasePanelContentWindow));
            EngineLoop.SetPlaceholder(window, true);
            Child(window, "Background", typeof(Image));
            prefabs.UserMenuPanelContentWindowPrefab = window;
            var panel = Prefab("StandardContentWindowPanelPrefab", typeof(RectTransform), typeof(StandardContentWindowPanel), typeof(LayoutElement));
            EngineLoop.SetPlaceholder(panel, true);
            Child(panel, "PanelContentBackgroundImage", typeof(Image));
            prefabs.StandardContentWindowPanelPrefab = panel;
            // Внутренность сундука ежедневного бонуса: места вещей и анимация открытия, что их показывает.
            var inside = Prefab("ChestInsidePrefab", typeof(ChestInside), typeof(Animator));
            EngineLoop.SetPlaceholder(inside, true);
            // Creates Part1 to Part5 under one Parts object: the first pass creates Parts, and
            // later passes find it with Transform.Find and reuse it.
            for (int i = 1; i <= 5; i++)
                Child(inside, "Parts/Part" + i);
            // The controller is parsed from JSON: closed moves to open on the open event, and open
            // lasts 1 and calls Callback with things_show at 0.2 and with
            // after_open_chest_things_set_position at 1.
            inside.GetComponent<Animator>().runtimeAnimatorController = JsonUtility.FromJson<RuntimeAnimatorController>(
                "{\"states\":[{\"name\":\"closed\",\"on\":{\"open\":\"open\"}},{\"name\":\"open\",\"length\":1,\"events\":[" +
                "{\"time\":0.2,\"functionName\":\"Callback\",\"stringParameter\":\"things_show\"}," +
                "{\"time\":1,\"functionName\":\"Callback\",\"stringParameter\":\"after_open_chest_things_set_position\"}]}]}");
            prefabs.ChestInsidePrefab = inside;
            // Окно привязки почты без подтверждения пароля: эти поля в префабе не заданы (ссылки равны null).
            var mail = Prefab("RegistrationAccountWithoutConfirmPasswordDialog", typeof(RectTransform), typeof(RegistrationAccountDialog));
            EngineLoop.SetPlaceholder(mail, true);
            var unset = new GameObject("Unset", typeof(Text), typeof(InputField));
            var dialog = mail.GetComponent<RegistrationAccountDialog>();
            SetField(dialog, "PasswordCheckLabelText", unset.GetComponent<Text>());
            SetField(dialog, "PasswordCheckValidationText", unset.GetComponent<Text>());
            SetField(dialog, "PasswordCheckInputField", unset.GetComponent<InputField>());
            // The three fields point to components of an object destroyed right away, and Unity's
            // overloaded == treats such references as null.
            UnityEngine.Object.DestroyImmediate(unset);
            prefabs.RegistrationAccountWithoutConfirmPasswordDialog = mail;
            // The remaining services are also kept across scene loads through
            // IndestructibleObject.
            Root("AudioManager", typeof(AudioManager), typeof(IndestructibleObject));
            Root("IndicatorsRegenerationSchedule", typeof(IndicatorsRegenerationScheduler), typeof(IndestructibleObject));
            Root("HintManager", typeof(HintPrefabsHolder), typeof(IndestructibleObject));
            Root("DebugMonitoring", typeof(DebugMonitoring), typeof(IndestructibleObject));
            // The log window: the loader adds it only in a debug build.
            SetField(Root("DebugWindowLoader", typeof(DebugWindowLoader), typeof(IndestructibleObject)).GetComponent<DebugWindowLoader>(), "OutputEnabled", true);
            Root("EventSystem", typeof(UnityEngine.EventSystems.EventSystem), typeof(IndestructibleObject));
        }

        // Общее для локаций после входа: инициализатор, вид и холст с верхней и нижней панелями.
        private static GameObject Location(Type initializer, Type view)
        {
            // The initializer and the view share the SceneControllersInitializer root.
            Root("SceneControllersInitializer", initializer, view);
            Root("Main Camera", typeof(Camera), typeof(CameraControl)).tag = "MainCamera";
            var canvas = Root("Canvas", typeof(Canvas));
            Child(canvas, "TopPanel", typeof(TopPanelView));
            // Path segments before the last are created bare: NpcFaces gets no components, and
            // ContentMask gets the grid and the widget manager.
            Child(canvas, "NpcFaces/ContentMask", typeof(NpcFacesGrid), typeof(NpcFaceWidgetManager));
            Child(canvas, "BottomPanel", typeof(BottomPanel));
            Child(canvas, "LeftEnchantmentsPanel/EnchantmentsGrid", typeof(EnchantmentsPanel));
            // Префабы иконок гридов.
            Child(canvas, "NpcFaces/ContentMask/ItemRendererPrefab", typeof(Button), typeof(NpcFaceWidget));
            Child(canvas, "LeftEnchantmentsPanel/EnchantmentsGrid/ItemRendererPrefab", typeof(Button), typeof(EnchantmentsPanelItem));
            Child(canvas, "UserCurrencyPanel", typeof(UserCurrencyPanel));
            // Returns the canvas, which Announces builds on.
            return canvas;
        }

        // Зал заявок: список (вид) с образцом строки WidgetPrefab и кнопкой входа; кнопка создания связана с видом.
        private static GameObject Announces(Type initializer, Type view, Type widget, bool create)
        {
            // The location layout always gets StaticLocationView here; the hall's own view goes on
            // ScrollContainer, the last segment of the path, and that object is returned.
            var list = Child(Location(initializer, typeof(StaticLocationView)), "MainContainer/ScrollContainerMask/ScrollContainer", view);
            var row = Child(list, "WidgetPrefab", typeof(RectTransform), widget, typeof(CountdownTimer));
            Child(row, "EnterButton", typeof(Button), typeof(Image));
            if (create)
                Child(list.transform.root.gameObject, "CreateButton", typeof(Button)).GetComponent<Button>().onClick
                    .AddListener(list.GetComponent<BaseEnterfightView>().OnCreateButtonClick);
            return list;
        }

        private static void Options(GameObject panel, string group, params string[] values)
        {
            var toggles = Child(panel, group, typeof(ToggleGroup));
            foreach (var value in values)
            {
                var toggle = Child(toggles, value, typeof(Toggle)).GetComponent<Toggle>();
                // Every toggle joins the group built for its setting, so only one value per
                // setting can be on.
                toggle.group = toggles.GetComponent<ToggleGroup>();
                toggle.isOn = value == values[0];
            }
        }

        private static void Combat()
        {
            // Сетка — ребёнок HexGrid вида боя; GameObject.Find("HexGrid") находит её же.
            var scene = Root("SceneControllersInitializer");
            // The grid object carries both HexGridControl and CameraControl, and both get the main
            // camera further down.
            var grid = Child(scene, "HexGrid", typeof(MeshFilter), typeof(MeshRenderer), typeof(HexGrid), typeof(HexGridControl), typeof(CameraControl));
            var canvas = Root("Canvas", typeof(Canvas), typeof(CombatInterfaceView));
            var panel = Child(canvas, "CombatCommandPanel");
            // Кнопка команды нажимается сама: её Button — своя. Кнопки стартуют раньше инициализатора, что прячет панель
            // до начала боя: обучение слушает кнопку уклонений после неё.
            var commands = new System.Collections.Generic.List<GameObject> { Child(panel, "AttackButton", typeof(Button), typeof(AttackButton)) };
            foreach (var name in new[] { "DodgesButton", "MasteriesButton", "UsedThingsButton" })
                commands.Add(Child(panel, name, typeof(Button), typeof(SimpleSectorButtonSelector)));
            commands.Add(Child(panel, "SpellsButton", typeof(Button), typeof(ComplexSectorButtonSelector)));
            // Gives each of the five command buttons the Button on its own object through the
            // private field Button.
            foreach (var command in commands)
                SetField(command.GetComponent<BaseStateButton>(), "Button", command.GetComponent<Button>());
            // Панели персонажей ищут своих детей по имени.
            // They start before the initializer, so they hear a selection before the enchantments controller refreshes its states.
            foreach (var name in new[] { "MyCharacterPlaceHolder", "SelectedCharacterPlaceHolder" })
            {
                var holder = Child(canvas, name);
                // Each holder's enchantments panel gets its own item renderer child, built the
                // same way as in Location.
                Child(Child(holder, "enchantmentsPanel", typeof(EnchantmentsPanel)), "ItemRendererPrefab", typeof(Button), typeof(EnchantmentsPanelItem));
                Child(holder, "AvatarImage", typeof(Image));
                Child(holder, "BackgroundImage", typeof(Image));
                foreach (var text in new[] { "EnergyText", "LoginText", "LevelText", "LifeText", "ManaText" })
                    Child(holder, text, typeof(Text));
                Child(holder, "ChargesImage", typeof(Image));
                foreach (var indicator in new[] { "LifeProgress", "ManaProgress", "StaminaProgress" })
                    Child(Child(holder, indicator, typeof(RectTransform), typeof(BarIndicator)), "IndicatorLine", typeof(RectTransform), typeof(Image));
                // The panel component goes on last, once every child it looks up by name exists;
                // only MyCharacterPlaceHolder gets MyCharacterPanel.
                holder.AddComponent(name == "MyCharacterPlaceHolder" ? typeof(MyCharacterPanel) : typeof(CharacterPanel));
            }
            // The initializer and view are added only now, after the command buttons and character
            // panels, so those components are created first.
            scene.AddComponent(typeof(CombatLocationControllerInitializer));
            scene.AddComponent(typeof(CombatLocationView));
            var camera = Root("Main Camera", typeof(Camera));
            camera.tag = "MainCamera";
            // Сетку снимает и касания по ней считает главная камера; её ставит ограничение карты.
            grid.GetComponent<HexGridControl>().gridCamera = grid.GetComponent<CameraControl>().gridCamera = camera.GetComponent<Camera>();
            Root("PhaseTimer", typeof(PhaseTimerScript));
            Root("TargetEffects", typeof(TargetMagicSelector));
            Root("LifeManaPanel");
            Child(canvas, "EndPhaseButton", typeof(Button), typeof(EndPhaseButton));
            var bar = Child(canvas, "TimerBar");
            Child(Child(bar, "TimeBarWrapper", typeof(ThreeStateBarIndicator)), "IndicatorLine", typeof(RectTransform), typeof(Image));
            Child(bar, "PhaseText", typeof(Text));
            var confirm = Child(canvas, "ConfirmActionDialog", typeof(ConfirmActionDialog));
            // Кнопки диалога зовут свой ButtonClickCallback; кнопка подтверждения — его ConfirmButtonButton.
            Button button = null;
            // The loop leaves button set to the last name's Button, which is ConfirmButton's, and
            // that Button is written below; reordering this array would wire the cancel button
            // instead.
            foreach (var name in new[] { "CancelButton", "ConfirmButton" })
            {
                var callback = Child(confirm, name, typeof(Button), typeof(ButtonClickCallback)).GetComponent<ButtonClickCallback>();
                (button = callback.GetComponent<Button>()).onClick.AddListener(callback.OnClick);
            }
            typeof(ConfirmActionDialog).GetField("ConfirmButtonButton", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(confirm.GetComponent<ConfirmActionDialog>(), button);
        }

        // Места персонажей в зале ожидания: дети "chars" с именами вида p1.
        private static void Lobby()
        {
            // Six empty seats named p1 to p6 under a root called chars.
            var chars = Root("chars");
            for (int i = 1; i <= 6; i++)
                Child(chars, "p" + i);
        }

        private static void Toggles(GameObject group, int count, params Type[] components)
        {
            for (int i = 0; i < count; i++)
            {
                // Toggle is added after the given components; only Toggle0 starts on.
                var toggle = Child(group, "Toggle" + i, components).AddComponent<Toggle>();
                toggle.isOn = i == 0;
                toggle.group = group.GetComponent<ToggleGroup>();
            }
        }

        private static GameObject SkillTree(int nodes, ESkillTopology topology)
        {
            // The prefab name comes from the enum value, for example ClassSkillsTreePanelPrefab.
            var go = Prefab(topology + "TreePanelPrefab", typeof(RectTransform), typeof(SkillTree), typeof(ToggleGroup));
            EngineLoop.SetPlaceholder(go, true);
            var tree = go.GetComponent<SkillTree>();
            tree.Nodes = new InteractiveIcon[nodes];
            // Link i goes into slot i - 1, so 8 nodes fill Link1 to Link7 into slots 0 to 6; nodes
            // must be at least 1, or this array size is negative and throws.
            tree.Links = new Image[nodes - 1];
            for (int i = 0; i < nodes; i++)
            {
                var node = Child(go, "Node" + i, typeof(RectTransform), typeof(InteractiveIcon), typeof(Toggle));
                EngineLoop.SetPlaceholder(node, true);
                tree.Nodes[i] = node.GetComponent<InteractiveIcon>();
                if (i > 0)
                    tree.Links[i - 1] = Child(go, "Link" + i, typeof(Image)).GetComponent<Image>();
            }
            SetField(tree, "SkillTopology", topology);
            return go;
        }

        // Защищённое сериализованное поле, которое в игре заполняет префаб.
        private static void SetField(object target, string name, object value)
        {
            // If the name does not match a non-public instance field, GetField returns null and
            // SetValue throws, so a renamed field fails while the scene is being built.
            target.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
        }

        private static GameObject Prefab(string name, params Type[] components)
        {
            var go = new GameObject(name, components);
            // Unlike Root, every object made here also passes through EngineLoop.MakePrefab.
            EngineLoop.MakePrefab(go);
            return go;
        }

        private static GameObject Root(string name, params Type[] components)
        {
            // Created without a parent, so the object is a scene root.
            return new GameObject(name, components);
        }

        private static GameObject Child(GameObject parent, string path, params Type[] components)
        {
            // Each segment is searched for among direct children with Transform.Find and created
            // only if missing; the components go on the last segment only when it is newly
            // created, so an existing target keeps what it has.
            var transform = parent.transform;
            var parts = path.Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                var next = transform.Find(parts[i]);
                if (next == null)
                {
                    var go = i == parts.Length - 1 ? new GameObject(parts[i], components) : new GameObject(parts[i]);
                    // SetParent with false keeps the new object's local position, rotation and
                    // scale.
                    go.transform.SetParent(transform, false);
                    next = go.transform;
                }
                transform = next;
            }
            return transform.gameObject;
        }
    }
}
