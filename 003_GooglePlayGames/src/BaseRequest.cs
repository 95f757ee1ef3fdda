/*
 * Defines the common shape of every outgoing client request: a short type id fixed at
 * construction, a settable one-byte callback id, and an abstract GenerateMessage that each
 * subclass overrides to return its payload object. The public short constants are the type ids
 * that subclasses pass to the protected constructor. DebugGetRequestName turns an id back into the
 * constant's name by scanning these constants with reflection once and caching the result in a
 * static dictionary. Subclasses differ in whether they build the payload once or on every call,
 * and some return null or an empty message when there is no data to send.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Abstract, so only a subclass can be created; each subclass picks its id in the base call, and
/// the id cannot change afterwards because the backing field is readonly.
/// </summary>
public abstract class BaseRequest
{
    /// <summary>
    /// Request type ids. Each is a compile-time short, so any value added must fit in
    /// -32768..32767. The field name is exactly what DebugGetRequestName reports, so renaming a
    /// constant changes debug output: ChatRequest passes 3, and DebugGetRequestName(3) returns
    /// "CHAT_REQUEST".
    /// </summary>
    public const short LOGIN_REQUEST                         = 1;
    /// <summary>
    /// Ids are not contiguous. Values with no constant, such as 2, 4 or 5, have no name, and
    /// DebugGetRequestName returns null for them.
    /// </summary>
    public const short CHAT_REQUEST                          = 3;
    public const short CHANGE_USERINFO_REQUEST               = 6;
    public const short MAP_LOADED_REQUEST                    = 8;
    public const short CHANGE_MAP_REQUEST                    = 9;
    public const short UPDATE_STATS_REQUEST                  = 12;
    public const short UPDATE_SKILLS_REQUEST                 = 13;
    public const short DUEL_ANNOUNCE_REQUEST                 = 14;
    public const short FIGHT_JOIN_REQUEST                    = 15;
    /// <summary>
    /// The table is not in numeric order: 21 is listed before 20 here, and 82 comes before 78
    /// further down. Nothing depends on position, because lookups go by value.
    /// </summary>
    public const short DETACH_DUEL_USER_REQUEST              = 21;
    public const short DUEL_SET_READY_REQUEST                = 20;
    public const short COMBAT_MOVE_REQUEST                   = 25;
    /// <summary>
    /// EndRoundRequest sends this id, so the class name and the constant name differ.
    /// </summary>
    public const short END_TURN_REQUEST                      = 27;
    public const short COMBAT_REQUEST                        = 28;
    public const short END_COMBAT_ANIMATION_REQUEST          = 30;
    public const short PUBLIC_INFO_REQUEST                   = 32;
    public const short INVENTORY_REQUEST                     = 34;
    public const short CHANGE_WEAR_REQUEST                   = 35;
    public const short GIFT_CONTENT_REQUEST                  = 37;
    public const short WEAPON_BUY_REQUEST                    = 39;
    public const short REPAIR_REQUEST                        = 41;
    public const short CHAOTIC_ANNOUNCE_REQUEST              = 43;
    public const short ANNOUNCE_USERLIST_REQUEST             = 44;
    public const short SELL_REQUEST                          = 47;
    public const short ONLINEUSERS_REQUEST                   = 49;
    /// <summary>
    /// CastSpellRequest sends this id with a list of target items it builds up before the message
    /// is taken.
    /// </summary>
    public const short CASTSPELL_REQUEST                     = 52;
    public const short LEARN_MAGIC_REQUEST                   = 57;
    public const short CLAN_LIST_REQUEST                     = 59;
    public const short ENTERCLAN_REQUEST                     = 61;
    public const short LEAVECLAN_REQUEST                     = 62;
    public const short SENDTHING_REQUEST                     = 64;
    public const short REPARTITION_REQUEST                   = 67;
    public const short TEAM_ANNOUNCE_REQUEST                 = 69;
    public const short CHANGE_TEAM_REQUEST                   = 71;
    public const short START_TEAMCOMBAT_REQUEST              = 72;
    public const short EXIT_REQUEST                          = 74;
    public const short ENTER_TOWN_REQUEST                    = 82;
    public const short CURRENCY_EXCHANGE_REQUEST             = 78;
    public const short CASH_TRANSFER_REQUEST                 = 79;
    public const short CREATE_TEAM_REQUEST                   = 80;
    public const short DRAWPATH_REQUEST                      = 85;
    public const short GLOBAL_MOVE_REQUEST                   = 86;
    public const short CHANGE_GLOBAL_POSITION_REQUEST        = 88;
    public const short MEETING_REQUEST                       = 90;
    public const short OTHER_ABILITY_REQUEST                 = 91;
    public const short STUDY_ABILITY_REQUEST                 = 93;
    public const short ABILITY_INFO_REQUEST                  = 94;
    public const short HAUNTING_REQUEST                      = 96;
    public const short CANCEL_CHASE_REQUEST                  = 97;
    public const short TEAM_CHAT_REQUEST                     = 98;
    public const short USE_THING_REQUEST                     = 99;
    public const short MARKET_CONTENT_REQUEST                = 100;
    public const short MY_SALES_REQUEST                      = 101;
    public const short BARGAIN_REQUEST                       = 103;
    public const short CHANGE_MARKET_PRICE_REQUEST           = 104;
    public const short SELL_MARKET_REQUEST                   = 105;
    public const short REMOVE_MARKET_REQUEST                 = 106;
    public const short CANCEL_ABILITY_REQUEST                = 107;
    public const short USER_ENCHANTMENTS_REQUEST             = 108;
    public const short CRAFT_REQUEST                         = 110;
    public const short PORTAL_REQUEST                        = 111;
    public const short BAR_CONTENT_REQUEST                   = 112;
    public const short DRINK_REQUEST                         = 114;
    public const short ENTERPUB_REQUEST                      = 117;
    public const short PAYCASH_REQUEST                       = 118;
    public const short TAKEQUEST_REQUEST                     = 119;
    public const short QUESTLIST_REQUEST                     = 121;
    public const short CHANGE_CHARACTER_REQUEST              = 123;
    public const short EXECUTE_QUEST_REQUEST                 = 124;
    public const short CLAN_CHAT_REQUEST                     = 127;
    public const short GET_RESOURCES_REQUEST                 = 128;
    public const short ATTACK_RESOURCES_REQUEST              = 130;
    public const short CLEAR_KARMA_REQUEST                   = 133;
    public const short STOCK_CONTENT_REQUEST                 = 134;
    public const short PUTGET_STOCK_REQUEST                  = 136;
    public const short USER_MASTERY_REQUEST                  = 137;
    /// <summary>
    /// UseSkillRequest, UseDodgeRequest (308) and UseQuickSlotRequest (335) all send the same
    /// UseQuickButtonRequestMessage built by BaseUseQuickButtonRequest; only the id tells them
    /// apart.
    /// </summary>
    public const short USE_SKILL_REQUEST                     = 138;
    public const short KILL_LIST_REQUEST                     = 140;
    public const short QUIT_REQUEST                          = 141;
    public const short QUEST_STATUS_REQUEST                  = 143;
    public const short UNBIND_REQUEST                        = 145;
    public const short ASSASSINATIONS_LIST_REQUEST           = 146;
    public const short CREATE_ASSASSINATION_REQUEST          = 148;
    public const short CHECK_ASSASSINATION_REQUEST           = 149;
    public const short TOP_PROFESSION_REQUEST                = 150;
    public const short STAKE_REQUEST                         = 152;
    public const short MARKET_CHANGE_PASSWORD_REQUEST        = 154;
    public const short CHANGE_MOVE_MODE_REQUEST              = 156;
    public const short GET_USER_CLASS_REQUEST                = 159;
    public const short COMBAT_LIST_REQUEST                   = 162;
    public const short MERCENARY_LIST_REQUEST                = 164;
    public const short MERCENARY_INVITATION_REQUEST          = 166;
    public const short CANCEL_MERCENARY_INVITATION_REQUEST   = 168;
    public const short SEND_GIFT_REQUEST                     = 170;
    public const short GIFT_LIST_REQUEST                     = 171;
    public const short REMOVE_GIFT_REQUEST                   = 173;
    public const short BLESSING_REQUEST                      = 175;
    public const short CHECK_FOR_THING_REQUEST               = 177;
    public const short GLOBAL_ENCHANTMENTS_REQUEST           = 179;
    public const short GLOBAL_TELEPORT_REQUEST               = 182;
    public const short INCREASE_SCOUTING_REQUEST             = 184;
    public const short ACTIVATE_IMMUNITY_REQUEST             = 186;
    public const short HEALING_REQUEST                       = 188;
    public const short GLOBAL_OBSERV_REQUEST                 = 189;
    public const short OFFENCE_REQUEST                       = 190;
    public const short CLAN_DONATE_REQUEST                   = 191;
    public const short USE_CASTLE_BONUS_REQUEST              = 196;
    public const short CASTLE_BUILDINGS_REQUEST              = 198;
    public const short BUILD_REQUEST                         = 200;
    public const short CASTLE_CRAFT_REQUEST                  = 202;
    public const short CASTLE_REPAIR_REQUEST                 = 203;
    public const short ACTIVATE_TREASURY_REQUEST             = 204;
    public const short OBLIVION_REQUEST                      = 205;
    public const short DISAVOWAL_REQUEST                     = 206;
    public const short TREASURY_SELL_REQUEST                 = 211;
    public const short CLASSABILITY_REPARTITION_REQUEST      = 213;
    public const short CAPTCHA_REQUEST                       = 215;
    public const short CHECK_SIZE_REQUEST                    = 216;
    public const short CHANGE_WEAPON_REQUEST                 = 217;
    public const short BEST_CLAN_REQUEST                     = 218;
    public const short LEAVE_COMBAT_REQUEST                  = 221;
    public const short PROPOSALS_REQUEST                     = 222;
    public const short QUESTS_BY_STATUS_REQUEST              = 233;
    public const short FRIENDS_LIST_REQUEST                  = 235;
    public const short DELETE_FRIEND_REQUEST                 = 236;
    public const short CONFIRM_FRIEND_REQUEST                = 238;
    public const short PROMT_LIST_REQUEST                    = 240;
    public const short INVITE_FRIEND_REQUEST                 = 241;
    public const short GIVE_FIRST_THINGS_REQUEST             = 243;
    public const short QUEST_DIALOG_REQUEST                  = 244;
    public const short FIRST_COMBAT_REQUEST                  = 246;
    public const short DETAIL_QUEST_INFO_REQUEST             = 247;
    public const short UPDATE_USERINFO_REQUEST               = 249;
    public const short CHANGE_STATS_REQUEST                  = 251;
    public const short SET_UID_REQUEST                       = 253;
    public const short CREATE_CHARACTER_REQUEST              = 256;
    public const short MASTERY_HINT_REQUEST                  = 259;
    /// <summary>
    /// 745 sits between 259 and 261, far outside the neighbouring values. It is still a short
    /// field, so the reflection scan picks it up like any other.
    /// </summary>
    public const short CHEAT_REQUEST                         = 745;
    public const short NEXT_HINT_REQUEST                     = 261;
    public const short CLANICON_AVAILABLE_REQUEST            = 262;
    public const short CREATE_CLAN_REQUEST                   = 264;
    public const short CLAN_RIGHTS_REQUEST                   = 266;
    public const short CLAN_RELATIONS_REQUEST                = 268;
    public const short CHANGE_CLAN_RELATION_REQUEST          = 270;
    public const short NOTSIGNED_AGREEMENTS_REQUEST          = 272;
    public const short ACCEPT_AGREEMENT_REQUEST              = 274;
    public const short CLAN_MEMBERS_REQUEST                  = 276;
    public const short CLAN_CANDIDATES_REQUEST               = 278;
    public const short REMOVE_CANDIDATE_REQUEST              = 280;
    public const short ADD_CANDIDATE_REQUEST                 = 282;
    public const short CLAN_POSTS_REQUEST                    = 284;
    public const short CHANGE_USER_POST_REQUEST              = 286;
    public const short CREATE_CLAN_POST_REQUEST              = 288;
    public const short REMOVE_CLAN_POST_REQUEST              = 290;
    public const short CHANGE_POST_RIGHTS_REQUEST            = 292;
    public const short CLAN_ATTACK_LIST_REQUEST              = 294;
    public const short DECLARE_ATTACK_REQUEST                = 296;
    public const short CLANS_WITH_RELATION_REQUEST           = 298;
    public const short CHANGE_TUTORIAL_STATUS_REQUEST        = 300;
    public const short COUNTER_BY_QUEST_REQUEST              = 302;
    public const short OFFLINE_MESSAGE_COST_REQUEST          = 304;
    public const short OFFLINE_MESSAGE_REQUEST               = 305;
    public const short CHANGE_PASSWORD_REQUEST               = 306;
    public const short RETURN_TO_ILLENIUM_REQUEST            = 307;
    public const short USE_DODGE_REQUEST                     = 308;
    /// <summary>
    /// BuyExpowerInCombatRequest sends this id with a null payload.
    /// </summary>
    public const short BUY_EXPOWER_INCOMBAT_REQUEST           = 309;
    public const short SERVER_DATETIME_REQUEST               = 310;
    public const short GET_CLIENT_UID_REQUEST                = 311;
    public const short SOCIAL_AUTH_LONG_POLLING_REQUEST      = 312;
    public const short JOIN_MERCENARY_INVITATION_REQUEST     = 313;
    public const short GET_ACCOUNT_CHARACTERS_REQUEST        = 314;
    public const short AUTHORIZATION_BY_INTERNAL_ACCOUNT_REQUEST = 315;
    public const short INVALIDATE_GAME_KEY_REQUEST           = 316;
    public const short THING_DESCRIPTION_REQUEST             = 317;
    public const short THING_NAME_REQUEST                    = 318;
    public const short LOCATION_REQUEST                      = 319;
    public const short COMBAT_DIALOG_REQUEST                 = 320;
    public const short USER_CHANGE_MEMO_REQUEST              = 322;
    /// <summary>
    /// This name and a few others, such as LOGOUT_FROM_ACCOUNT and ENCHANTMENT_GROUPS_BY_USERID,
    /// lack the _REQUEST suffix; DebugGetRequestName returns the names exactly as written.
    /// </summary>
    public const short USER_LEVEL_UP_GET_DIALOG              = 323;
    public const short USER_LEVEL_UP_SELECT_CLASS            = 324;
    public const short USER_LEVEL_UP_DEFAULT_LEVELUP         = 325;
    public const short SYSTEM_PRICE_REQUEST                  = 326;
    public const short CHANGE_CLAN_LEADER_REQUEST            = 327;
    public const short CHANGE_CLAN_NAME_REQUEST              = 328;
    public const short CHANGE_CLAN_URL_REQUEST               = 329;
    public const short CHANGE_CLAN_ICON_REQUEST              = 330;
    public const short BUY_GOLD_BY_INTEGRATORS_REQUEST       = 331;
    public const short DEALER_LIST_REQUEST                   = 332;
    public const short BUY_BY_DEALER_REQUEST                 = 333;
    public const short CREATE_EMAIL_ACCOUNT_FOR_ANONYMOUS_USER_REQUEST = 334;
    public const short USE_QUICK_SLOT_REQUEST                = 335;
    public const short GET_USER_STATS_REQUEST                = 336;
    public const short OPEN_VIP_DIALOG_REQUEST               = 337;
    public const short MAKE_VIP_REQUEST                      = 338;
    public const short GET_THINGS_TABS_REQUEST               = 339;
    public const short GET_TAB_CONTENT_REQUEST               = 340;
    public const short REPAIR_ALL_THINGS_REQUEST             = 341;
    public const short GET_NPC_FOR_DIALOG_INFO_REQUEST       = 342;
    public const short GET_SPELL_DESCRIPTION_REQUEST         = 343;
    public const short DETAIL_INFO_FACE_REQUEST              = 344;
    public const short USER_RESOLUTION_REQUEST               = 345;
    public const short FIRST_ACTIONS_STATISTIC_REQUEST       = 346;
    public const short SELECT_LOGON_CHEST_REQUEST            = 347;
    public const short GET_USED_PANEL_BY_CURRENT_LOCATION_REQUEST = 348;
    public const short USER_ENCHANTMENTS_HINT_BY_GROUP_REQUEST    = 349;
    public const short ENCHANTMENT_GROUPS_BY_USERID               = 350;
    public const short GENERAL_THING_HINT_REQUEST                 = 351;
    public const short CONTEXT_THING_HINT_REQUEST                 = 352;
    public const short CONTEXT_INVENTORY_THING_HINT_REQUEST       = 353;
    public const short CLAN_TREASURY_INFO_REQUEST                 = 354;
    public const short GET_MARKET_PRICE_RESTRICTION_REQUEST       = 355;
    public const short PAYMENT_DIALOG_REQUEST                     = 357;
    public const short PAY_BY_PAYMENT_DIALOG_REQUEST              = 358;
    public const short CONTEXT_CLAN_TREASURY_THING_HINT_REQUEST   = 359;
    public const short CRAFT_DIALOG_REQUEST                       = 360;
    public const short ARTEFACT_INFO_REQUEST                 = 361;
    public const short ARTEFACT_CREATE_REQUEST               = 362;
    public const short ARTEFACT_RESHOE_REQUEST               = 363;
    public const short ARTEFACT_UPDATE_REQUEST               = 364;
    public const short ARTEFACT_DISASSEMBLE_REQUEST          = 365;
    public const short ARTEFACT_AVIABLE_BUTTONS_REQUEST      = 366;
    public const short ARTEFACT_LIST_FOR_OPERATION_REQUEST   = 367;
    public const short ARTEFACT_NEW_CREDIT_REQUEST           = 368;
    public const short ARTEFACT_EXIST_CREDIT_REQUEST         = 369;
    public const short ARTEFACT_PAY_CREDIT_REQUEST           = 370;
    public const short ANNOUNCE_KICK_REQUEST                 = 371;
    public const short GET_STATE_GROUPS_ON_USER_REQUEST      = 372;
    public const short GET_ACTION_EFFECT_DESCRIPTION_REQUEST = 373;
    public const short CLIENT_VERSION_CHECK_REQUEST          = 374;
    public const short LOGOUT_FROM_ACCOUNT                   = 375;
    public const short INVENTORY_WEAR_REQUEST                = 376;
    public const short SOCIAL_AUTHORIZATION_STORE_GAMEKEY    = 377;
    public const short KEEP_ALIVE_REQUEST                    = 378;
    public const short CONTEXT_ACTION_REQUEST                = 379;
    public const short FORCE_CHANGE_PASSWORD_REQUEST         = 380;
    public const short DYNAMIC_HINT_REQUEST                  = 381;
    public const short GENERATE_RANDOM_LOGIN_REQUEST         = 382;
    public const short CONTEXT_QUICK_BUTTON_HINT_REQUEST     = 383;
    public const short DYNAMIC_HINT_LIST_REQUEST             = 384;
    public const short PAYMENT_DIALOGS_REQUEST               = 387;
    public const short LEAVE_TOWN_REQUEST                    = 388;
    public const short BEGIN_MOVE_REQUEST                    = 389;
    public const short GLOBALMAP_ACTION_REQUEST              = 390;
    public const short QUEST_COMBAT_ANNOUNCE_REQUEST         = 391;
    public const short GLOBALMAP_COMBAT_REQUEST              = 392;
    public const short USER_SPELLBOOK_DODGES_LIST_REQUEST    = 393;
    public const short CLIENT_SOCIAL_AUTHORIZATION_REQUEST   = 394;
    public const short UNITY3D_USER_INFO_REQUEST             = 395;
    public const short IOS_PURCHASE_REQUEST                  = 396;
    public const short CREATE_EMAIL_ACCOUNT_UNITY3D_REQUEST  = 397;
    public const short PLAY_MARKET_PURCHASE_REQUEST          = 398;
    /// <summary>
    /// Numbering jumps from 398 to 436 here, so 399 through 435 have no constant.
    /// GlobalMapTransportRequest sends this id with an EmptyMessage.
    /// </summary>
    public const short GLOBAL_MAP_TRANSPORT_REQUEST          = 436;
    public const short GET_ATTACHED_SOCIAL_NETWORKS_REQUEST  = 437;
    public const short ATTACH_SOCIAL_NETWORK_REQUEST         = 438;
    public const short USER_PROFESSION_LIST_REQUEST          = 439;
    public const short SYSTEM_PRICE_WITH_LIST_REQUEST        = 440;
    public const short REPAIR_SOME_INVENTORY_WITH_DRESS_ON_REQUEST  = 441;
    /// <summary>
    /// 442 through 447 are used by the daily reward, daily task and ads request classes. The ads
    /// reward (445) and ads registration (446) requests send the device identifier, and the reject
    /// request (447) sends a caller-supplied int.
    /// </summary>
    public const short UNITY3D_GET_DAILY_REWARD_REQUEST             = 442;
    public const short UNITY3D_REFUSE_DAILY_TASK_REQUEST            = 443;
    public const short UNITY3D_GET_DAILY_TASKS_REQUEST              = 444;
    public const short UNITY3D_GET_UNITY_ADS_REWARD_REQUEST         = 445;
    public const short SHOW_UNITY_ADS_REGISTRATION_REQUEST          = 446;
    public const short REJECT_UNITY_ADS_REGISTRATION_REQUEST        = 447;
    public const short BUY_GOLD_BY_INTEGRATORS_GET_INTEGRATOR_URL_REQUEST = 448;
    
    /// <summary>
    /// Assigned only in the constructor, so a request's type id is fixed for the object's lifetime.
    /// </summary>
    private readonly Int16 _id;

    /// <summary>
    /// Protected, so subclasses supply the id. Nothing checks that the value matches one of the
    /// constants above; any short is accepted.
    /// </summary>
    protected BaseRequest(Int16 id)
    {
        _id = id;
    }

    public Int16 Id { get { return _id; } }

    /// <summary>
    /// A byte, so its range is 0 to 255. It defaults to 0 until set, and nothing in this class
    /// reads it.
    /// </summary>
    public Byte CallbackId { get; set; }

    /// <summary>
    /// Returns the payload object for this request. The overrides shown return a cached instance
    /// built in the constructor, a new object per call, an EmptyMessage, or null, so callers can
    /// receive null as a normal result.
    /// </summary>
    public abstract Object GenerateMessage();

    /// <summary>
    /// Id-to-name map shared by all instances. It stays null until the first DebugGetRequestName
    /// call fills it.
    /// </summary>
    private static IDictionary<Int16, String> _debugConstsNames;

    /// <summary>
    /// Returns the constant name for an id, or null if no constant has that value. For example, 30
    /// gives "END_COMBAT_ANIMATION_REQUEST" and 2 gives null.
    /// </summary>
    public static String DebugGetRequestName(Int16 requestId)
    {
        // Built on the first call only; later calls reuse the map, so the reflection cost is paid
        // once.
        if (_debugConstsNames == null)
        {
            _debugConstsNames = new Dictionary<Int16, String>();
            // Static plus Public selects every constant above and any other public static field;
            // the Int16 type check then keeps only the ids. _debugConstsNames is private, so the
            // Public flag leaves it out. GetValue(null) works because const fields need no
            // instance.
            foreach (FieldInfo info in typeof (BaseRequest).GetFields(BindingFlags.Static | BindingFlags.Public))
                if (info.FieldType == typeof(Int16))
                    _debugConstsNames[(short)info.GetValue(null)] = info.Name;
        }
        // The dictionary indexer throws KeyNotFoundException for an id with no constant. The catch
        // turns that into null, so callers never see the exception.
        try
        {
            return _debugConstsNames[requestId];
        }
        catch (KeyNotFoundException)
        {
            return null;
        }
    }
}
