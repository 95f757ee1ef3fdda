/*
 * Holds the per-session user state behind UserData: indicators, cash, spellbook, NPC faces and
 * details, global enchantments and, during a combat, combat data. Combat data follows a fixed
 * order. PrepareToNewCombat allows it, the first read of CombatData resolves it from the
 * dependency container, and CleanupCombat destroys it and clears the spellbook's combat overlay.
 * NpcFaceMessageWrapper adds a blink countdown to an NPC face message.
 */
using System.Collections.Generic;
using Transport.Messages.Responses.Quest;
using Transport.Messages.Responses.Quest.Faces;


public class NpcFaceMessageWrapper
{
    private readonly NpcFaceMessage _npcFaceMessage;

    public NpcFaceMessageWrapper(NpcFaceMessage npcFaceMessage)
    {
        _npcFaceMessage = npcFaceMessage;
        // A face with status 0 starts with 60 blinks remaining; any other status starts with none.
        BlinkCount = npcFaceMessage.Status == 0 ? 60 : 0;
    }

    /// <summary>
    /// Counts down by one per call and stops at zero, after which NeedBlinked is false.
    /// </summary>
    public void Blink()
    {
        if (BlinkCount > 0)
        {
            BlinkCount--;
        }
    }

    public void DisableBlink()
    {
        BlinkCount = 0;
    }

    public bool NeedBlinked
    {
        get { return BlinkCount > 0; }
    }

    public NpcFaceMessage FaceMessage
    {
        get
        {
            return _npcFaceMessage;
        }
    }

    public int BlinkCount { get; set; }
}

public class UserDataStateImpl: IUserDataState
{
    private readonly Spellbook _spellbook;
    private readonly ListWrapper<NpcFaceMessageWrapper> _npcFaces;
    private readonly ListWrapper<IEnchantmentData> _globalEnchantments;
    private readonly Dictionary<int, NpcInfoResponseMessage> _npcDetails;

    private readonly UserIndicators _indicators;
    private readonly UserCash _cash;

    private ICombatData _combatData;
    private bool _isCombatMap;

    public UserDataStateImpl()
    {
        _indicators = new UserIndicators();
        _cash = new UserCash();
        _spellbook = new Spellbook();
        _npcFaces = new ListWrapper<NpcFaceMessageWrapper>(new List<NpcFaceMessageWrapper>());
        _npcDetails = new Dictionary<int, NpcInfoResponseMessage>();
        _globalEnchantments = new ListWrapper<IEnchantmentData>(new List<IEnchantmentData>());

        LoggedIn = false;
        Levelup = false;
        _isCombatMap = false;
        // Links regeneration time changes of these indicators to the scheduler resolved from the
        // container. Each new state instance subscribes its own indicators.
        _indicators.RegenerationTimeChangedEvent += DependencyContainer.GetContainer().Resolve<IndicatorsRegenerationScheduler>().OnRegenereationTimeChanged;
    }

    public GeneralUserInfo UserInfo { get; set; }
    public UserIndicators Indicators{get { return _indicators; }}
    public UserSettings UserSettings { get; set; }
    public UserCash Cash { get { return _cash; } }
    public int CurrentLocationId { get; set; }

    public bool LoggedIn { get; set; }
    public bool Levelup { get; set; }

    public ICombatData CombatData
    {
        get {
            // Resolved only when the combat map flag is set and nothing is cached. Outside a
            // combat this returns null; inside one, the same instance is returned until
            // CleanupCombat.
            if (_combatData == null && _isCombatMap)
            {
                _combatData = (ICombatData) DependencyContainer.GetContainer().Resolve(typeof (ICombatData));
            }
            return _combatData; 
        }
    }

    public Spellbook Spellbook{get { return _spellbook; }}

    public void PrepareToNewCombat()
    {
        _isCombatMap = true;
    }

    public void CleanupCombat()
    {
        if (_combatData != null)
        {
            _combatData.Destroy();
            _combatData = null;
        }
        // Runs whether or not combat data was ever created.
        Spellbook.ClearAfterCombat();
        _isCombatMap = false;
    }

    public ListWrapper<IEnchantmentData> GlobalEnchantments
    {
        get { return _globalEnchantments; }
    }

    public ListWrapper<NpcFaceMessageWrapper> NpcFaces
    {
        get { return _npcFaces; }
    }

    public NpcInfoResponseMessage GetNpcInfo(int id)
    {
        return _npcDetails.ContainsKey(id) ? _npcDetails[id] : null;
    }

    /// <summary>
    /// Replaces any earlier entry for the same NPC id, so the latest info wins.
    /// </summary>
    public void AddNpcInfo(NpcInfoResponseMessage info)
    {
        if (_npcDetails.ContainsKey(info.NpcId))
        {
            _npcDetails.Remove(info.NpcId);
        }
        _npcDetails.Add(info.NpcId, info);
    }

    public int? NpcIdForOpenOnLocationLoad { get; set; }

    public bool InCombat
    {
        // True only once CombatData has been read after PrepareToNewCombat; the flag alone does
        // not count.
        get
        {
            return _combatData != null;
        }
    }
}
