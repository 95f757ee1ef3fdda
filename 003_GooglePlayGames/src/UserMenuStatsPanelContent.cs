/*
 * Shows the character's stats as rows grouped under headers, built from a UserStatsMessage. Start
 * shows a loading indicator and Init hides it, then fills in the rows through AddParam. Rows are
 * cached per ECharacterParamType in _panels, so a later Init updates the same row objects instead
 * of adding new ones. Headers are added only on the first Init, guarded by _initialized. When a
 * previous message is passed, each row also receives the difference between the new and old
 * values.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UserMenuStatsPanelContent : BaseContentPanel
{
    [SerializeField]
    protected GameObject ParamRowPrefab;
    [SerializeField]
    protected GameObject HeaderPrefab;
    [SerializeField]
    protected Transform ParamsParent;

    private bool _initialized;

    private readonly Dictionary<ECharacterParamType, GameObject> _panels = new Dictionary<ECharacterParamType, GameObject>();

    /// <summary>
    /// Incremented before each row is set up. Init resets it to 0 before the first two groups,
    /// giving STRENGTH 1 through LUCK 7, ARMOR 1 through WHITE_MAGIC_PROTECTION 4, and RANK 5. A
    /// call to AddParam before any Init starts at 2.
    /// </summary>
    private int _paramsCounter = 1;

    protected void Start()
    {
        ShowLoadingIndicator();
    }

    public void AddParam(ECharacterParamType paramType, int value, int? delta, int indicate)
    {
        _paramsCounter++;

        // A row is instantiated the first time a type appears; later calls reuse it and keep its
        // original place among ParamsParent's children.
        if (!_panels.ContainsKey(paramType))
        {
            var newRow = Instantiate(ParamRowPrefab);
            // Passing false keeps the prefab's local layout instead of preserving its world
            // position.
            newRow.transform.SetParent(ParamsParent, false);
            _panels.Add(paramType, newRow);
        }

        var panel = _panels[paramType];
        // A null delta becomes 0, and the current counter value is passed along with the other
        // arguments.
        panel.GetComponent<ExtendedCharacterParamRow>().InitializeExtended(ECharacterParamRowType.Simple, paramType, value, _paramsCounter, delta ?? 0,
                    indicate, true);
    }

    public void AddHeader(string header)
    {
        var go = Instantiate(HeaderPrefab);
        go.transform.SetParent(ParamsParent, false);
        var text = go.GetComponentInChildren<Text>();
        text.text = ResourceStrings.GetString(header);
    }

    public void Init(Transport.Messages.Common.User.UserStatsMessage msg, Transport.Messages.Common.User.UserStatsMessage oldStatsMessage)
    {
        HideLoadingIndicator();

        if (!_initialized)
        {
            // Headers are created only on the first pass because, unlike rows, they are not cached
            // and would otherwise be duplicated.
            AddHeader(ResourceStrings.GetString("messages.usermenu.params.caption"));
        }

        _paramsCounter = 0;
        // The last argument is new minus old. For example, Strength 12 now and 10 before gives 2;
        // with no old message it is 0.
        AddParam(ECharacterParamType.STRENGTH, msg.Strength, msg.MdStrength, oldStatsMessage != null ? msg.Strength - oldStatsMessage.Strength : 0);
        AddParam(ECharacterParamType.REACTION, msg.Reaction, msg.MdReaction, oldStatsMessage != null ? msg.Reaction - oldStatsMessage.Reaction : 0);
        AddParam(ECharacterParamType.CONSTITUTION, msg.Constitution, msg.MdConstitution, oldStatsMessage != null ? msg.Constitution - oldStatsMessage.Constitution : 0);
        AddParam(ECharacterParamType.DEXTERITY, msg.Dexterity, msg.MdDexterity, oldStatsMessage != null ? msg.Dexterity - oldStatsMessage.Dexterity : 0);
        AddParam(ECharacterParamType.INTELLIGENCE, msg.Intelligence, msg.MdIntelligence, oldStatsMessage != null ? msg.Intelligence - oldStatsMessage.Intelligence : 0);
        AddParam(ECharacterParamType.WISDOM, msg.Wisdom, msg.MdWisdom, oldStatsMessage != null ? msg.Wisdom - oldStatsMessage.Wisdom : 0);
        AddParam(ECharacterParamType.LUCK, msg.Luck, msg.MdLuck, oldStatsMessage != null ? msg.Luck - oldStatsMessage.Luck : 0);

        _paramsCounter = 0;
        if (!_initialized)
        {
            AddHeader(ResourceStrings.GetString("messages.usermenu.params.protection"));
        }

        AddParam(ECharacterParamType.ARMOR, msg.Armor, msg.MdArmor, oldStatsMessage != null ? msg.Armor - oldStatsMessage.Armor : 0);
        AddParam(ECharacterParamType.ASTRAL_MAGIC_PROTECTION, msg.AstralMagicProtection, msg.MdAstralMagicProtection,
                 oldStatsMessage != null ? msg.AstralMagicProtection - oldStatsMessage.AstralMagicProtection : 0);
        AddParam(ECharacterParamType.BLACK_MAGIC_PROTECTION, msg.BlackMagicProtection, msg.MdBlackMagicProtection,
                 oldStatsMessage != null ? msg.BlackMagicProtection - oldStatsMessage.BlackMagicProtection : 0);
        AddParam(ECharacterParamType.WHITE_MAGIC_PROTECTION, msg.WhiteMagicProtection, msg.MdWhiteMagicProtection,
                 oldStatsMessage != null ? msg.WhiteMagicProtection - oldStatsMessage.WhiteMagicProtection : 0);

        if (!_initialized)
        {
            AddHeader(ResourceStrings.GetString("messages.usermenu.params.rankcaption"));
        }

        // Rank passes a null delta, which becomes 0, and continues the counter at 5 because it is
        // not reset after the protection group.
        AddParam(ECharacterParamType.RANK, msg.Rank, null, oldStatsMessage != null ? msg.Rank - oldStatsMessage.Rank : 0);

        // Set only at the end so that all three headers are added on the first pass.
        _initialized = true;
    }
}
