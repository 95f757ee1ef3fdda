/*
 * Drives the skills screen of the user menu, with one tab of general skills and three skill trees
 * (left, right and elite) for the player's class. Start wires the toggles and shows a loading
 * indicator. Init stores the server's mastery message and fills whichever tab is active. Each tab
 * toggle clears both panels, records the tab and rebuilds a list panel plus a detail panel under
 * Root. Picking a skill raises SkillDetailsRequestEvent; SetSkillDetails later fills the detail
 * panel with hints and sets the learn/upgrade button. Reset and upgrade clicks are only forwarded
 * as events.
 */
using System;
using System.Collections.Generic;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Hints;
using Transport.Messages.Responses.User;
using UnityEngine;
using UnityEngine.UI;

public class UserMenuSkillPanelContent : BaseContentPanel
{
    public const int MaxSkillLevel = 5;
    /// <summary>
    /// Grey applied to the icons of tree nodes the player has neither learned nor has available.
    /// </summary>
    public static readonly Color DisabledColor = new Color32(0x5c, 0x5c, 0x5c, 255);

    /// <summary>
    /// Per class, the skill id at each node position of a tree, matched by index to
    /// SkillTree.Nodes. Left and right trees hold 8 ids and share their first id; elite trees hold
    /// 6.
    /// </summary>
    private static readonly Dictionary<ERPGClass, int[]> LeftTrees = new Dictionary<ERPGClass, int[]>();
    private static readonly Dictionary<ERPGClass, int[]> RightTrees = new Dictionary<ERPGClass, int[]>();
    private static readonly Dictionary<ERPGClass, int[]> EliteTrees = new Dictionary<ERPGClass, int[]>();

    static UserMenuSkillPanelContent()
    {
        LeftTrees.Add(ERPGClass.JUGGERNAUT, new[] {46, 47, 49, 108, 50, 81, 117, 80});
        RightTrees.Add(ERPGClass.JUGGERNAUT, new[] {46, 48, 51, 107, 52, 79, 118, 82});
        EliteTrees.Add(ERPGClass.JUGGERNAUT, new[] {99, 135, 162, 100, 159, 136});

        LeftTrees.Add(ERPGClass.MAGE, new[] {53, 54, 56, 110, 57, 83, 115, 84});
        RightTrees.Add(ERPGClass.MAGE, new[] {53, 55, 58, 109, 59, 85, 116, 86});
        EliteTrees.Add(ERPGClass.MAGE, new[] {102, 138, 160, 101, 158, 137});

        LeftTrees.Add(ERPGClass.RANGER, new[] {25, 26, 28, 111, 29, 67, 119, 68});
        RightTrees.Add(ERPGClass.RANGER, new[] {25, 27, 30, 112, 31, 69, 120, 70});
        EliteTrees.Add(ERPGClass.RANGER, new[] {95, 134, 155, 96, 156, 133});

        LeftTrees.Add(ERPGClass.BARBARIAN, new[] {32, 33, 35, 106, 36, 71, 123, 72});
        RightTrees.Add(ERPGClass.BARBARIAN, new[] {32, 34, 37, 105, 38, 73, 124, 74});
        EliteTrees.Add(ERPGClass.BARBARIAN, new[] {93, 142, 157, 94, 161, 141});

        LeftTrees.Add(ERPGClass.SHIELD_MASTER, new[] {60, 61, 63, 113, 64, 87, 121, 88});
        RightTrees.Add(ERPGClass.SHIELD_MASTER, new[] {60, 62, 65, 114, 66, 89, 122, 90});
        EliteTrees.Add(ERPGClass.SHIELD_MASTER, new[] {98, 132, 154, 97, 153, 131});

        LeftTrees.Add(ERPGClass.PRIEST, new[] {39, 40, 42, 103, 43, 75, 126, 76});
        RightTrees.Add(ERPGClass.PRIEST, new[] {39, 41, 44, 104, 45, 77, 125, 78});
        EliteTrees.Add(ERPGClass.PRIEST, new[] {91, 139, 152, 92, 151, 140});
    }

    [SerializeField] protected GameObject GeneralSkillsListPanelPrefab;
    [SerializeField] protected GameObject ClassSkillsTreePanelPrefab;
    [SerializeField] protected GameObject EliteSkillsTreePanelPrefab;
    [SerializeField] protected GameObject GeneralSkillDetailPanelPrefab;
    [SerializeField] protected GameObject ClassSkillDetailPanelPrefab;
    [SerializeField] protected GameObject SkillIconWithDescriptionPrefab;

    [SerializeField] protected Image GeneralSkillsImage;
    [SerializeField] protected Image ClassSkillLeftTreeIcon;
    [SerializeField] protected Image ClassSkillRightTreeIcon;
    [SerializeField] protected Image ClassSkillEliteIcon;

    [SerializeField] protected Toggle GeneralSkillsToggle;
    [SerializeField] public Toggle LeftTreeToggle;
    [SerializeField] public Toggle RightTreeToggle;
    [SerializeField] protected Toggle EliteTreeToggle;

    [SerializeField] protected Text GeneralSkillsCaption;
    [SerializeField] protected Text ClassSkillsCaption;
    [SerializeField] protected Text EliteClassSkillsCaption;

    [SerializeField] protected Button ResetButton;
    [SerializeField] protected Text ResetButtonCaption;
    [SerializeField] protected Transform Root;

    /// <summary>
    /// The skill list or tree panel of the current tab; it is replaced or destroyed whenever the
    /// tab changes.
    /// </summary>
    private GameObject _listPanel;
    protected GameObject DetailPanel;
    /// <summary>
    /// Latest server state set by Init: learned general and class masteries, available class
    /// masteries and free class skill points.
    /// </summary>
    private UserAvailableMasteryResponseMessage _message;
    private ESkillTab _selectedTab;
    private IUserData _userData;
    /// <summary>
    /// Skill shown in the detail panel, or null when nothing is selected; kept across refreshes so
    /// a class tree reselects the same node.
    /// </summary>
    private int? _selectedSkillId;

    /// <summary>
    /// Ids of class masteries the player may learn now, rebuilt from the message on each Init.
    /// </summary>
    private readonly List<int> _availableMasteries = new List<int>();

    public event Action<int> SkillDetailsRequestEvent;
    public event Action ResetSkillsEvent;
    public event Action<int> UpgradeSkillEvent;

    protected void Start()
    {
        GeneralSkillsImage.sprite = AtlasUtils.GetGenericSkillsIcon();
        GeneralSkillsToggle.onValueChanged.AddListener(OnGeneralSkillsSelected);
        ResetButton.onClick.AddListener(OnResetButtonClick);
        _userData = DependencyContainer.GetContainer().Resolve<IUserData>();
        // Refreshes the trophy or free-skill caption whenever cash changes; OnDestroy removes this
        // handler.
        _userData.Cash.UserCashChangedEvent += UpdateListHeader;

        ClassSkillEliteIcon.sprite = AtlasUtils.GetBigClassIcon(_userData.UserInfo.RpgClass, true);
        var icons = AtlasUtils.GetSubclassIcons(_userData.UserInfo.RpgClass);
        ClassSkillLeftTreeIcon.sprite = icons[0];
        ClassSkillRightTreeIcon.sprite = icons[1];
        LeftTreeToggle.onValueChanged.AddListener(OnLeftTreeSelected);
        RightTreeToggle.onValueChanged.AddListener(OnRightTreeSelected);
        EliteTreeToggle.onValueChanged.AddListener(OnEliteTreeSelected);

        GeneralSkillsCaption.text = ResourceStrings.GetString("messages.usermenu.skills.general");
        ClassSkillsCaption.text = ResourceStrings.GetString("messages.usermenu.skills.class");
        EliteClassSkillsCaption.text = ResourceStrings.GetString("messages.usermenu.skills.elite");

        // Stays visible until Init delivers the mastery data.
        ShowLoadingIndicator(Root);
    }

    /// <summary>
    /// Rewrites the caption at the top of a tree: trophy count on the elite tab, free class skill
    /// points on the left and right tabs. On the general or unselected tab it does nothing.
    /// </summary>
    private void UpdateListHeader()
    {
        if (_selectedTab == ESkillTab.Elite)
        {
            // The elite prefab carries SkillTree on its root, while the class tree prefab carries
            // it on a child.
            var skillTree = _listPanel.GetComponent<SkillTree>();
            skillTree.FreeSkillsCaption.text = ResourceStrings.GetString("messages.usermenu.skills.trophy") + " " + _userData.Cash.Trophy.GetValueOrDefault();
        }
        else if (_selectedTab == ESkillTab.LeftClass || _selectedTab == ESkillTab.RightClass)
        {
            var skillTree = _listPanel.GetComponentInChildren<SkillTree>();
            skillTree.FreeSkillsCaption.text = ResourceStrings.GetString("messages.usermenu.skills.freeskills") + " " + _message.FreeClassSkills;
        }
    }

    public void OnGeneralSkillsSelected(bool isOn)
    {
        var imgBg = GeneralSkillsToggle.GetComponent<RoundButtonWithSelection>();

        if (isOn)
        {
            // Clear runs before the tab is recorded so the old panels go away; the tab must be set
            // before populating because the new list panel is chosen by tab.
            Clear();
            _selectedTab = ESkillTab.General;
            imgBg.SetSelection();
            PopulateGeneralSkills();
        }
        else
        {
            imgBg.ClearSelection();
        }
    }

    public void OnLeftTreeSelected(bool isOn)
    {
        var imgBg = LeftTreeToggle.GetComponent<RoundButtonWithSelection>();

        if (isOn)
        {
            Clear();
            _selectedTab = ESkillTab.LeftClass;
            imgBg.SetSelection();
            PopulateClassSkills();
        }
        else
        {
            imgBg.ClearSelection();
        }
    }

    public void OnRightTreeSelected(bool isOn)
    {
        var imgBg = RightTreeToggle.GetComponent<RoundButtonWithSelection>();

        if (isOn)
        {
            Clear();
            _selectedTab = ESkillTab.RightClass;
            imgBg.SetSelection();
            PopulateClassSkills();
        }
        else
        {
            imgBg.ClearSelection();
        }
    }

    public void OnEliteTreeSelected(bool isOn)
    {
        var imgBg = EliteTreeToggle.GetComponent<RoundButtonWithSelection>();

        if (isOn)
        {
            Clear();
            _selectedTab = ESkillTab.Elite;
            imgBg.SetSelection();
            PopulateClassSkills();
        }
        else
        {
            imgBg.ClearSelection();
        }
    }

    /// <summary>
    /// Linear search by skill id; returns the first match, or null when the list has none.
    /// </summary>
    private static UserMasteryMessage FindMastery(int skillId, List<UserMasteryMessage> list)
    {
        foreach (var userMasteryMessage in list)
        {
            if (userMasteryMessage.SkillId == skillId)
            {
                return userMasteryMessage;
            }
        }
        return null;
    }

    /// <summary>
    /// Picks the tree for the selected tab and the user's class. Returns null on the general or
    /// unselected tab; a class missing from the dictionaries makes the indexer throw
    /// KeyNotFoundException.
    /// </summary>
    private int[] GetSkillsArray()
    {
        var userData = DependencyContainer.GetContainer().Resolve<IUserData>();
        Dictionary<ERPGClass, int[]> skillMap = null;
        switch (_selectedTab)
        {
            case ESkillTab.Elite:
                skillMap = EliteTrees;
                break;

            case ESkillTab.LeftClass:
                skillMap = LeftTrees;
                break;

            case ESkillTab.RightClass:
                skillMap = RightTrees;
                break;
        }

        return skillMap != null ? skillMap[userData.UserInfo.RpgClass] : null;
    }

    /// <summary>
    /// Builds or refreshes a tree tab. Panels are only created when missing, so after a tab switch
    /// (which clears them) they are new, while a repeated Init on the same tab reuses them and
    /// keeps the selection.
    /// </summary>
    private void PopulateClassSkills()
    {
        if (_listPanel == null)
        {
            _listPanel = InstantiateClassListPanel();
        }

        if (DetailPanel == null)
        {
            DetailPanel = Instantiate(ClassSkillDetailPanelPrefab);
            DetailPanel.transform.SetParent(Root, false);
            // The upgrade button is hooked only when the detail panel is created, so a reused
            // panel is never given a second listener.
            DetailPanel.GetComponentInChildren<SkillDetailWidgetManager>().UpgradeButton.GetComponent<Button>().onClick.AddListener(OnUpgradeButtonClick);
        }

        var array = GetSkillsArray();

        var skillTree = _listPanel.GetComponentInChildren<SkillTree>();
        var toggleGroup = _listPanel.GetComponent<ToggleGroup>();

        var isFirst = true;

        for (var i = 0; i < array.Length; i++)
        {
            var skillId = array[i];

            var mastery = FindMastery(skillId, _message.ClassMasteries);

            var icon = skillTree.Nodes[i];
            var toggle = skillTree.Nodes[i].GetComponentInChildren<Toggle>();

            // Link i-1 joins node i-1 to node i and turns white once node i is learned, black
            // otherwise; node 0 has no incoming link.
            if (i > 0)
            {
                var link = skillTree.Links[i - 1];
                if (link != null)
                {
                    link.color = mastery == null ? Color.black : Color.white;
                }
            }

            // Three looks: learned shows its level counter in white; unlearned but available hides
            // the counter and stays white; anything else gets a red frame and a grey icon.
            if (mastery != null)
            {
                icon.SetCounter(mastery.SkillLevel);
                icon.SetIcon(AtlasUtils.GetSquareSkillIcon(skillId));
                icon.SetFrameColor(Color.white);
                icon.SetIconColor(Color.white);
            }
            else
            {
                icon.SetCounter(0, false);
                icon.SetIcon(AtlasUtils.GetSquareSkillIcon(skillId));

                if (_availableMasteries.Contains(skillId))
                {
                    icon.SetFrameColor(Color.white);
                    icon.SetIconColor(Color.white);
                }
                else
                {
                    icon.SetFrameColor(Color.red);
                    icon.SetIconColor(Color.white);
                    icon.SetIconColor(DisabledColor);
                }
            }

            toggle.group = toggleGroup;

            // Selects the first node when nothing is selected, otherwise the node matching the
            // remembered id. Example: after learning a skill and a new Init, _selectedSkillId
            // still holds that id, so its node is selected again and its details are requested
            // anew.
            if ((isFirst && _selectedSkillId == null) || skillId == _selectedSkillId)
            {
                isFirst = false;
                toggle.isOn = true;
                icon.SetSelection();
                _selectedSkillId = skillId;
                RequestSkillDetails(skillId);
            }

            // Population can run several times on the same reused panel, so old closures are
            // dropped before a new one is attached; otherwise one click would request details
            // several times.
            toggle.onValueChanged.RemoveAllListeners();
            toggle.onValueChanged.AddListener(isOn =>
            {
                if (isOn)
                {
                    icon.SetSelection();
                    _selectedSkillId = skillId;
                    RequestSkillDetails(skillId);
                }
                else
                {
                    icon.ClearSelection();
                }
            });
        }

        UpdateListHeader();
    }

    private GameObject InstantiateClassListPanel()
    {
        GameObject panel;
        switch (_selectedTab)
        {
            case ESkillTab.Elite:
                panel = Instantiate(EliteSkillsTreePanelPrefab);
                break;

            case ESkillTab.LeftClass:
            case ESkillTab.RightClass:
                panel = Instantiate(ClassSkillsTreePanelPrefab);
                break;

            default:
                throw new ArgumentException("ESkillTab " + _selectedTab + " not supported");
        }
        panel.transform.SetParent(Root, false);
        return panel;
    }

    /// <summary>
    /// Takes a fresh mastery response and redraws the current tab. On the first call no tab is
    /// chosen yet, so turning the general toggle on lets the listener from Start build that tab.
    /// </summary>
    public void Init(UserAvailableMasteryResponseMessage message)
    {
        _message = message;
        HideLoadingIndicator();
        _availableMasteries.Clear();
        // Only skill ids are kept, for the availability checks in tree colouring and the upgrade
        // button.
        foreach (var classMastery in message.AvailableClassMasteries)
        {
            _availableMasteries.Add(classMastery.SkillId);
        }

        switch (_selectedTab)
        {
            case ESkillTab.Unselected:
                GeneralSkillsToggle.isOn = true;
                break;

            case ESkillTab.General:
                PopulateGeneralSkills();
                break;

            default:
                PopulateClassSkills();
                break;
        }
    }

    /// <summary>
    /// Rebuilds the general list from scratch every time, one icon per learned general mastery, and
    /// always selects the first entry, unlike the class trees, which restore the selection.
    /// </summary>
    private void PopulateGeneralSkills()
    {
        if (_listPanel != null)
        {
            Destroy(_listPanel);
        }

        _listPanel = Instantiate(GeneralSkillsListPanelPrefab);
        _listPanel.transform.SetParent(Root, false);
        var container = _listPanel.transform.Find("MasteryContainerWrapper/MasteryContainer");

        if (DetailPanel == null)
        {
            DetailPanel = Instantiate(GeneralSkillDetailPanelPrefab);
            DetailPanel.transform.SetParent(Root, false);
        }
        else
        {
            // A kept detail panel is moved to the end of Root's children so it draws above the
            // newly created list.
            DetailPanel.transform.SetAsLastSibling();
        }

        var toggleGroup = _listPanel.GetComponentInChildren<ToggleGroup>();

        var isFirst = true;

        foreach (var mastery in _message.Masteries)
        {
            var skillId = mastery.SkillId;
            var level = mastery.SkillLevel;
            var skillIcon = Instantiate(SkillIconWithDescriptionPrefab);
            skillIcon.transform.SetParent(container.transform, false);
            var item = skillIcon.GetComponent<SkillIconWithDescription>();
            // The label is the skill name followed by its mastery level name in parentheses.
            item.Initialize(new IconWithDescriptionData(mastery.SkillId, AtlasUtils.GetSquareSkillIcon(mastery.SkillId), level, true, ResourceStrings.GetSkillName(mastery.SkillId) + " (" + ResourceStrings.GetMasteryLevelName(level) + ")"));
            item.SkillId = mastery.SkillId;
            item.Level = level;

            var toggle = skillIcon.GetComponent<Toggle>();
            var skillItem = skillIcon.GetComponent<SkillIconWithDescription>();
            toggle.group = toggleGroup;

            if (isFirst)
            {
                isFirst = false;
                toggle.isOn = true;
                skillItem.InteractiveIcon.SetSelection();
                _selectedSkillId = skillId;
                RequestSkillDetails(skillId);
            }

            toggle.onValueChanged.RemoveAllListeners();
            toggle.onValueChanged.AddListener(isOn =>
            {
                if (isOn)
                {
                    _selectedSkillId = skillId;
                    RequestSkillDetails(skillId);
                    skillItem.InteractiveIcon.SetSelection();
                }
                else
                {
                    skillItem.InteractiveIcon.ClearSelection();
                }
            });
        }
    }

    /// <summary>
    /// Resets the detail panel to a caption with the skill's icon and name, then hands the id to
    /// subscribers so they can fetch its details. The caption is built from _selectedSkillId, so
    /// callers set it before calling.
    /// </summary>
    private void RequestSkillDetails(int skillId)
    {
        var widget = DetailPanel.GetComponentInChildren<SkillDetailWidgetManager>();
        widget.Clear();
        widget.Caption.Initialize(new IconWithDescriptionData(_selectedSkillId.GetValueOrDefault(), AtlasUtils.GetSquareSkillIcon(_selectedSkillId.GetValueOrDefault()), 0, false, ResourceStrings.GetSkillName(_selectedSkillId.GetValueOrDefault())));
        widget.Caption.gameObject.SetActive(true);

        if (SkillDetailsRequestEvent != null)
        {
            SkillDetailsRequestEvent(skillId);
        }
    }

    /// <summary>
    /// Fills the detail panel with one widget per hint and, on tree tabs, sets up the learn/upgrade
    /// button.
    /// </summary>
    public void SetSkillDetails(DynamicHintListResponseMessage list)
    {
        var manager = DetailPanel.GetComponentInChildren<SkillDetailWidgetManager>();

        // True only when the selected skill is learned neither as a class nor as a general
        // mastery.
        var isMasteryAvailable = FindMastery(_selectedSkillId.GetValueOrDefault(), _message.ClassMasteries) == null && FindMastery(_selectedSkillId.GetValueOrDefault(), _message.Masteries) == null;

        foreach (var hint in list.Hints)
        {
            var widget = manager.Add(hint);

            // Dims every text and image of a widget to alpha 100 of 255, never raising an alpha
            // that is already lower. For an unlearned skill every hint is dimmed; for a learned
            // one the first hint stays at full strength and all later ones are dimmed.
            if (isMasteryAvailable)
            {
                foreach (var text in widget.GetComponentsInChildren<Text>())
                {
                    var c = (Color32) text.color;
                    c.a = 100;
                    text.color = c;
                }

                foreach (var image in widget.GetComponentsInChildren<Image>())
                {
                    var c = (Color32) image.color;
                    if (c.a > 100)
                    {
                        c.a = 100;
                        image.color = c;
                    }
                }
            }
            else
            {
                isMasteryAvailable = true;
            }
        }

        if (manager.UpgradeButton != null && _selectedTab != ESkillTab.General)
        {
            // Label says learn when the skill has no class mastery yet, upgrade otherwise.
            manager.UpgradeButtonText.text = ResourceStrings.GetString(FindMastery(_selectedSkillId.GetValueOrDefault(), _message.ClassMasteries) == null ? "messages.usermenu.skills.learn" : "messages.usermenu.skills.upgrade");
            // The selection is replaced by the id of the first hint's request, which is what the
            // upgrade click later sends.
            _selectedSkillId = list.Hints[0].Request.Id;

            // Shown only when there is more than one hint and the skill is in the available list.
            manager.UpgradeButton.SetActive(list.Hints.Count != 1 && _availableMasteries.Contains(_selectedSkillId.GetValueOrDefault()));

            if (_selectedTab != ESkillTab.Elite)
            {
                // Cost in free points equals the next level. Example: a skill at level 2 needs
                // level 3, so with 3 free class skills the button is enabled and with 2 it is not;
                // an unlearned skill needs 1.
                var level = 1;
                var mastery = FindMastery(_selectedSkillId.GetValueOrDefault(), _message.ClassMasteries);
                if (mastery != null)
                {
                    level = mastery.SkillLevel + 1;
                }

                manager.UpgradeButton.GetComponent<Button>().interactable = _message.FreeClassSkills >= level;
            }
            else
            {
                // Elite skills need at least one trophy; an unknown trophy count disables the
                // button.
                manager.UpgradeButton.GetComponent<Button>().interactable = _userData.Cash.Trophy != null && _userData.Cash.Trophy >= 1;
            }
        }
    }

    public void OnResetButtonClick()
    {
        if (ResetSkillsEvent != null)
        {
            ResetSkillsEvent();
        }
    }

    protected void OnDestroy()
    {
        _userData.Cash.UserCashChangedEvent -= UpdateListHeader;
    }

    private void OnUpgradeButtonClick()
    {
        if (UpgradeSkillEvent != null)
        {
            // Sends 0 when no skill is selected.
            UpgradeSkillEvent(_selectedSkillId.GetValueOrDefault());
        }
    }

    /// <summary>
    /// Destroys both panels and forgets the selection so the next populate starts fresh and selects
    /// its first entry.
    /// </summary>
    private void Clear()
    {
        Destroy(_listPanel);
        Destroy(DetailPanel);
        _listPanel = null;
        DetailPanel = null;
        _selectedSkillId = null;
    }
}
