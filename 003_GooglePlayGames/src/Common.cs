/// <summary>
/// Shared enumerations naming codes for login networks, UI canvas layers, character parameters and
/// classes, item and dialog types, helper arrows, chat, payments, quests, the global map, skills
/// and quick-button validation. They hold no logic: each maps names to fixed integers, and three of
/// them use byte storage. An enum whose lowest member is 1 leaves default(T), value 0, without a
/// name, while one with a 0 member makes that member the value of any unassigned field. Gaps and
/// out-of-order declarations mean a member's number can't be inferred from its position in the
/// list.
/// </summary>
public enum ESocialNetwork
{
    ODNOKLASSNIKY_SERVER = 1,
    VKONTAKTE = 2,
    EMAIL_ACCOUNT = 3,
    DIRECT_LOGIN = 4,
    FACEBOOK = 5,
    GOOGLE = 6,
    ANONYMOUS = 7,
    MYWORLD = 8,
    /// <summary>
    /// A separate code from ODNOKLASSNIKY_SERVER (1), so comparisons must name the one they mean.
    /// </summary>
    ODNOKLASSNIKY = 9,
    GOOGLE_PLAY = 10,
    IOS_GAME_CENTER = 11,
    ANDROID_DEVICE = 12,
    IOS_DEVICE = 13,
    /// <summary>
    /// UNKNOWN sits at 999, outside the 1–13 run, so a check such as value &lt;= 13 leaves it out.
    /// </summary>
    UNKNOWN = 999
}
/// <summary>
/// Main is 0, so an unassigned ECanvasType field reads as Main.
/// </summary>
public enum ECanvasType
{
    Main = 0,
    Shop = 1,
    UserMenuWindow = 2,
    ModalWindow = 3,
    MessageBox = 4,
    AirMessage = 5,
    Helper = 6,
    Hint = 7,
    ScenePreloader = 8,
    WebPortal = 9,
    TutorialHigh = 10,
    BlockScreen = 11,
    DailyChestsModalDialog = 12,
    HelperArrow = 13
}
/// <summary>
/// Values run from 1 to 24 without gaps; 0 has no name, so default(ECharacterParamType) is not a
/// parameter.
/// </summary>
public enum ECharacterParamType
{
    STRENGTH = 1,
    DEXTERITY = 2,
    CONSTITUTION = 3,
    INTELLIGENCE = 4,
    WISDOM = 5,
    LUCK = 6,
    REACTION = 7,
    LEVEL = 8,
    STAMINA = 9,
    ASTRAL_MAGIC_PROTECTION = 10,
    WHITE_MAGIC_PROTECTION = 11,
    BLACK_MAGIC_PROTECTION = 12,
    ARMOR = 13,
    RANGE = 14,
    DAMAGE = 15,
    EXPERIENCE = 16,
    RANK = 17,
    CAST_PROBABILITY = 18,
    EFFECT_DURATION = 19,
    MANA_COST = 20,
    SCHOOL_MAGIC_WHITE = 21,
    SCHOOL_MAGIC_BLACK = 22,
    SCHOOL_MAGIC_ASTRAL = 23,
    RECHARGE = 24
}
/// <summary>
/// Stored in a byte; value 0 is unnamed, so a default EGender is neither MALE nor FEMALE.
/// </summary>
public enum EGender : byte
{
    MALE = 1,
    FEMALE = 2
}
/// <summary>
/// RANGER is 1 though it is declared last; Enum.GetValues sorts by value, so it returns RANGER
/// first.
/// </summary>
public enum ERPGClass : byte
{
    BARBARIAN = 2,
    SHIELD_MASTER = 3,
    JUGGERNAUT = 4,
    PRIEST = 5,
    MAGE = 6,
    RANGER = 1
}
/// <summary>
/// Values run from 8 to 13; 0 through 7 are unnamed in this byte enum.
/// </summary>
public enum ERaces : byte
{
    RACE_ORK = 8,
    RACE_TROLL = 9,
    RACE_VAMPIRE = 10,
    RACE_DWARF = 11,
    RACE_ELF = 12,
    RACE_HUMAN = 13
}
public enum EActionParamIconType
{
    ASTRAL_MAGIC_PROTECTION = 1,
    WHITE_MAGIC_PROTECTION = 2,
    BLACK_MAGIC_PROTECTION = 3,
    STAMINA_COST = 4,
    EXPOWER_COST = 5,
    DURATION = 6,
    MANA_COST = 7,
    PROBABILITY = 8,
    RECHARGE = 9
}
public enum EAtlasType
{
    THINGS = 1,
    COMBAT_ICONS_ATLAS = 2,
    COMBAT_VISUALIZATION_ATLAS = 3,
    ENCHANTMENT_ICONS_ATLAS = 4,
    BIG_NPC_FACES_ATLAS = 5,
    RACE_ROUND_AVATARS_ATLAS = 6,
    RACE_DEFAULT_AVATARS_ATLAS = 7
}
public enum EBottomPanelAtlas
{
    Unknown = 0,
    Npc = 1,
    BottomPanel = 2
}
public enum EBottomPanelButtonType
{
    General = 1,
    Return = 2
}
public enum ECharacterParamRowType
{
    Simple = 0,
    ColoredParamWithSign = 1,
    ColoredParamWithoutSign = 2
}
/// <summary>
/// Matches EDialogDescriptionItemType for 1 to 5 and adds ITEM_TYPE_UNKNOWN as 6.
/// </summary>
public enum ECombatResultItemType
{
    ITEM_TYPE_CLAN_RATING = 1,
    ITEM_TYPE_KARMA = 2,
    ITEM_TYPE_THING = 3,
    ITEM_TYPE_PROFESSION = 4,
    ITEM_TYPE_ENCHANTMENT = 5,
    ITEM_TYPE_UNKNOWN = 6
}
/// <summary>
/// Each nonzero member is a distinct power of two, so requirements combine with bitwise OR, e.g.
/// LEVEL_REQUIRED | BROKEN = 1025, and are tested with AND. CAN_USE (0) means no bit is set. With
/// no Flags attribute, ToString on a combined value gives the number.
/// </summary>
public enum ERequiredUseThingConditions
{
    CAN_USE = 0,
    LEVEL_REQUIRED = 1,
    STRENGTH_REQUIRED = 2,
    DEXTERITY_REQUIRED = 4,
    CONSTITUTION_REQUIRED = 8,
    WISDOM_REQUIRED = 16,
    INTELLIGENCE_REQUIRED = 32,
    LUCK_REQUIRED = 64,
    REACTION_REQUIRED = 128,
    PROFESSION_REQUIRED = 256,
    ART_CREDIT_REQUIRED = 512,
    BROKEN = 1024,
    SUBCLASS_REQUIRED = 2048,
    CLASS_REQUIRED = 4096,
    MANA_REQUIRED = 8192
}
public enum ECurrencyType
{
    Talls = 1,
    Gold = 2,
    Warrior = 3,
    Relict = 4,
    Trophy = 5,
    Artcrystal = 6
}
/// <summary>
/// A cast from ECombatResultItemType keeps its meaning only for 1 to 5; 6 has no name here.
/// </summary>
public enum EDialogDescriptionItemType
{
    ITEM_TYPE_CLAN_RATING = 1,
    ITEM_TYPE_KARMA = 2,
    ITEM_TYPE_THING = 3,
    ITEM_TYPE_PROFESSION = 4,
    ITEM_TYPE_ENCHANTMENT = 5
}
/// <summary>
/// WinHeader is 0, so it is the value of an unassigned field.
/// </summary>
public enum EDialogHeaderType
{
    WinHeader = 0,
    LooseHeader = 1,
    SummonHeader = 2,
    GoldHeader = 3,
    LevelUpHeader = 4,
    Scouting = 5,
    QuestAwardHeader = 6
}
public enum EForwardIcon
{
    NONE = 0,
    NEW_QUEST = 1,
    ACTIVE_QUEST = 2
}
public enum EForwardType
{
    FORWARD_DIALOG = 1,
    FORWARD_QUEST = 2,
    FORWARD_QUEST_SELECTOR = 3
}
public enum EHelperArrowPositionType
{
    Arrow_3D = 0,
    Arrow_2D = 1,
    Arrow_2D_OwnCanvas = 2
}
/// <summary>
/// Values run from 0 to 23 without gaps, and TargetCell is the default.
/// </summary>
public enum EHelperArrowType
{
    TargetCell = 0,
    TargetFighter = 1,
    AttackButton = 2,
    EndPhaseButton = 3,
    BlackSmith_3D = 4,
    RepairAllThings = 5,
    Npc = 6,
    LoveArrowsForwardButton = 7,
    ZairaFace = 8,
    LocationExitButton = 9,
    MagicTower_3D = 10,
    Inventory = 11,
    Amulet = 12,
    PutOnThingButton = 13,
    TorvaldFace = 14,
    UndergroundGate_3D = 15,
    UndergroundSkeleton_3D = 16,
    ScoutingDialogAttackButton = 17,
    UndergroundExit_3D = 18,
    DodgesButton = 19,
    BreakDodge = 20,
    ConfirmDialogButtonConfirm = 21,
    SkillsTabButton = 22,
    ClassSkills = 23
}
public enum EHelperButtonType
{
    Fight = 0,
    None = 1
}
public enum EHelperType
{
    Big = 0,
    Small = 1
}
public enum EHighlightingType
{
    Positive = 1,
    Negative = 2,
    Neutral = 3
}
public enum EHintType
{
    SKILL = 1,
    SPELL = 2,
    SIMPLE = 3,
    CURRENCY = 4,
    PARAMS = 5,
    TOPPANEL = 6,
    ACTION_PARAM = 7,
    DODGE = 8,
    THING = 9,
    COMMON = 10,
    EXP_BAR = 11,
    PROFESSIONS = 12,
    CHEST = 13
}
public enum EHttpResultType
{
    Text = 0,
    Binary = 1
}
public enum EInteractionType
{
    SceneButton = 1,
    Collider = 2,
    BottomPanelButton = 3,
    BottomPanelReturnButton = 4
}
public enum ELoginComponentButton
{
    PlayButton = 0,
    DefaultPlatformButton = 1,
    FacebookAccountButton = 2,
    VKontakteAccountButton = 3,
    MyWorldAccountButton = 4,
    RegistrationNewEmailAccount = 5,
    ForgotPasswordButton = 6,
    GooglePlusAccountButton = 7,
    OdnoklassnikiAccountButton = 8
}
public enum EMessageBoxIcon
{
    DEFAULT = 0,
    PAYMENT = 1
}
/// <summary>
/// MB_OK is 0, so an unassigned result reads as OK, not as cancel.
/// </summary>
public enum EMessageBoxResult
{
    MB_OK = 0,
    MB_CANCEL = 1
}
/// <summary>
/// No member has the value 6: the list jumps from RepairWornThings (5) to MarketBuy (7), so a cast
/// of 6 gives an unnamed value.
/// </summary>
public enum EObjectType
{
    Npc = 1,
    Link = 2,
    Shop = 3,
    RepairAllThings = 4,
    RepairWornThings = 5,
    MarketBuy = 7,
    MarketSell = 8,
    MagicBuy = 9,
    TallsRepartition = 10,
    LeaveTown = 11,
    MarketOwnOffers = 12,
    PersonalStorageGet = 13,
    PersonalStoragePut = 14
}
/// <summary>
/// Values 8 and 9 are unnamed: the list jumps from ExtendedAbilityRemove (7) to ReshoeArtefact
/// (10).
/// </summary>
public enum EPriceKey
{
    FullyRepartition = 1,
    RepartitionClassMastery = 2,
    CreateClan = 3,
    SendMessage = 4,
    ExpowerMax = 5,
    BanilaBless = 6,
    ExtendedAbilityRemove = 7,
    ReshoeArtefact = 10,
    ForgetSpell = 11,
    ClanAtack = 12,
    ClanChangeLeader = 13,
    ClanChangeName = 14,
    ClanChangeUrl = 15,
    ClanChangeIcon = 16,
    MergeClans = 17,
    BeamOfKeepers = 18,
    VipStatusButton1 = 19,
    VipStatusButton2 = 20,
    VipStatusButton3 = 21,
    RepairAllThings = 22,
    RepairWearedThings = 23,
    GlobalChatMessage = 24,
    TallsRepartition = 25,
    RepairSomeThings = 26,
    ExtendedAbilityStudy = 27
}
/// <summary>
/// Names only canceled, error and not-consumed outcomes; PURCHASE_CANCELED is 0 and so is the
/// default.
/// </summary>
public enum EPurchaseStatus
{
    PURCHASE_CANCELED = 0,
    PURCHASE_ERROR = 1,
    PRODUCT_NOT_CONSUMATED = 2
}
/// <summary>
/// QUEST_NOT_FOUND is 0, so an unassigned status reads as not found.
/// </summary>
public enum EQuestStatus
{
    QUEST_NOT_FOUND = 0,
    QUEST_ACTIVE = 1,
    QUEST_SUCCESS = 2,
    QUEST_FAILED = 3
}
public enum ECharacterArmorIconType
{
    HEAD = 1,
    BODY = 2,
    LEFT_HAND = 3,
    RIGHT_HAND = 4,
    LEGS = 5
}
public enum EChatMessageType
{
    MSG_COMMON = 0,
    MSG_ADMIN = 1,
    MSG_PRIVATE = 2,
    MSG_SYSTEM = 3,
    MSG_CLAN = 4,
    MSG_INFO = 5,
    MSG_ALLIANCE = 6,
    MSG_GLOBAL = 7,
    MSG_TEST = 8,
    MSG_TEAM = 9,
    MSG_OFFLINE = 10
}
public enum EChatTab
{
    GENERAL = 1,
    CLAN = 2,
    ALIANCE = 3,
    COMBAT = 4,
    TEAM = 5,
    PRIVATE = 6
}
public enum EContextMenuSide
{
    Left = 0,
    Top = 1
}
public enum EFatalErrorType
{
    Disconnected = 0,
    ConnectError = 1,
    OldVersionError = 2,
    UpdateFilesError = 3,
    IdleError = 4,
    SceneNotLoaded = 5
}
public enum EGlobalMapVertexIcon
{
    Combat = 0,
    Root = 1,
    SavePotint = 2,
    Lock = 3,
    Road = 4,
    FightCompleted = 5,
    Hide = 6
}
public enum EGlobalMapVertexState
{
    Completed = 0,
    Available = 1,
    Closed = 2,
    Busy = 3
}
public enum EGlobalMapVertexType
{
    SavePoint = 0,
    Combat = 1,
    Road = 2,
    Exit = 3
}
public enum EHandType
{
    NOT_WEAPON = 0,
    ONE_HAND_WEAPON = 1,
    TWO_HAND_WEAPON = 2
}
public enum ELevelUpDialogType
{
    SELECT_CLASS = 1,
    CONFIRM_LEVELUP = 2,
    DEFAULT = 3
}
/// <summary>
/// Ordered from HardlyEver (1) to VeryOften (5), so comparing values compares the named
/// frequencies.
/// </summary>
public enum ELootProbability
{
    HardlyEver = 1,
    Rarely = 2,
    Average = 3,
    Often = 4,
    VeryOften = 5
}
public enum EPaymentClientType
{
    CLIENT = 1,
    SITE = 2,
    SOCIAL_SITE = 3,
    PLAY_MARKET = 4,
    APPLE_STORE = 5,
    CLIENT_STANDALONE_UNITY3D = 6
}
public enum EPaymentDialogType
{
    DIALOG_TYPE_TALLS = 1,
    DIALOG_TYPE_GOLD = 2,
    DIALOG_TYPE_CRYSTALS = 3
}
/// <summary>
/// HIGH has the lowest number (0), so an ascending sort by value puts HIGH first and LOW last.
/// </summary>
public enum EPriority
{
    HIGH = 0,
    NORMAL = 1,
    LOW = 2
}
public enum EProfessionDetailViewButton
{
    Learn = 0,
    LearnDisable = 1,
    Upgrade = 2,
    UpgradeDisable = 3,
    Dissmiss = 4
}
public enum EQuickButtonType
{
    DODGE = 1,
    SPELL = 2,
    SKILL = 3,
    QUICK_SLOT = 4
}
/// <summary>
/// Success is 0 and every failure reason is nonzero, so result != Success catches any failure.
/// </summary>
public enum EQuickButtonValidationResult
{
    Success = 0,
    YouAreDead = 1,
    DisableByServer = 2,
    InvalidRound = 3,
    Recharge = 4,
    NotEnoughStamina = 5,
    NotEnoughExpower = 6,
    NotEnoughMana = 7,
    AlreadyCastSpell = 8,
    NotEnoughActionPoints = 9,
    TargetNotSelected = 10,
    TargetMustBeAlive = 11,
    TargetMustBeDead = 12,
    TargetMustBeEnemy = 13,
    TargetMustBeAlly = 14,
    TargetMustBeNotYou = 15,
    TargetCellMustBeSet = 16,
    BuyExpowerRequest = 17
}
public enum ERateDialogAction
{
    Ok = 0,
    Cancel = 1,
    Later = 2
}
/// <summary>
/// Unselected is 0, so an unassigned tab reads as Unselected.
/// </summary>
public enum ESkillTab
{
    Unselected = 0,
    General = 1,
    LeftClass = 2,
    RightClass = 3,
    Elite = 4
}
public enum ESkillTopology
{
    ClassSkills = 0,
    EliteSkills = 1
}
public enum ESkillTreeGapType
{
    Vertical = 0,
    BottomLeftTopRight = 1,
    TopLeftBottomRight = 2
}
/// <summary>
/// UserMenuSpellBookPanelContent passes each member to AtlasUtils to get its school's sprite.
/// </summary>
public enum ESpellSide
{
    SPELL_SCHOOL_WHITE = 1,
    SPELL_SCHOOL_BLACK = 2,
    SPELL_SCHOOL_ASTRAL = 3
}
