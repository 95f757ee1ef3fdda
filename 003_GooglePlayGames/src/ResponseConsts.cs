/*
 * Maps each server response type to a numeric id of type short, and offers a debug lookup from an
 * id back to its constant's name. On its first call the lookup builds a value-to-name dictionary
 * by reflection over the public short fields, and later calls reuse it. Ids that no field carries
 * give null. Several names share one value, and some names differ only in their last letters, so
 * the value, not the name, is what identifies a message.
 */
using System.Collections.Generic;

/// <summary>
/// Every public field is a const short, which the compiler copies into each place that reads it, so
/// changing a value requires rebuilding all code that uses it.
/// </summary>
public sealed class ResponseConsts {
		/// <summary>
		/// Declaration order does not follow the values here: CHAT_RESPONCE (4) comes before
		/// LOGIN_RESPONCE (2). No field carries 1, 3, 8 or 9, so DebugGetResponseName returns null
		/// for those ids.
		/// </summary>
		public const short CHAT_RESPONCE = 4;
		public const short GAMERS_UPDATE = 5;
		public const short LOGIN_RESPONCE = 2;
    public const short MAP_RESPONCE = 7;
    public const short USER_INFO_RESPONCE = 6;
    /// <summary>
    /// USER_STATS_RESPONCE is 10, while USER_STATS_RESPONSE further down is 354. The two names
    /// differ only in their suffix spelling, so picking the wrong one still compiles but matches a
    /// different id.
    /// </summary>
    public const short USER_STATS_RESPONCE = 10;
    public const short USER_MASTERY_RESPONCE = 11;
    public const short UPDATE_FIGHT_ANONCE = 17;
  	public const short FIGHT_JOIN_RESPONCE = 16;
    public const short DUEL_UPDATE_RESPONCE = 18;
    public const short TIME_UPDATE_RESPONCE = 19;
    public const short PLAYERS_DESC_RESPONCE = 23;
    public const short  NEW_ROUND_RESPONCE = 24;
    public const short  MOVE_CONFIRM_RESPONCE = 26;
    public const short  ANIMATION_RESPONCE = 29;
    public const short USER_PUBLIC_INFO = 31;
    public const short  INVENTORY_RESPONCE = 33; 
    public const short  WEAR_RESPONCE = 36; 
    public const short SHOP_CONTENT_RESPONCE = 38; 
    public const short WEAPON_BUY_RESPONCE = 40; 
    public const short REPAIR_RESPONCE = 42; 
    public const short ANNOUNCE_USERLIST_RESPONCE = 45; 
    /// <summary>
    /// COMBAT_RESULT_RESPONCE (46) and NEW_COMBAT_RESULT_RESPONCE (351) are separate ids, so a
    /// handler keyed on one never matches the other.
    /// </summary>
    public const short COMBAT_RESULT_RESPONCE = 46; 
    public const short SELL_RESPONCE = 48; 
    public const short ONLINEUSERS_RESPONCE = 50; 
    public const short SPELLBOOK_RESPONCE = 51; 
    public const short CASTERROR_RESPONCE = 53; 
    public const short CASTSUCCESS_RESPONCE = 54; 
    public const short MAGIC_CONTENT_RESPONCE = 56; 
    public const short LEARN_MAGIC_RESPONCE = 58; 
    public const short CLAN_LIST_RESPONCE = 60; 
    public const short CLAN_RESPONCE = 63; 
    public const short DELIVERY_RESPONCE = 66; 
    public const short REPARTITION_RESPONCE = 68; 
    public const short TEAM_COMBAT_STATUS_RESPONCE = 70; 
    public const short TELEPORT_RESPONCE = 73; 
		/// <summary>
		/// GLOBAL_POSITION_RESPONCE is 81, whereas GLOBAL_POSITION_RESPONSE near the end of the
		/// list is 428. Only the final letters tell the two names apart.
		/// </summary>
		public const short GLOBAL_POSITION_RESPONCE = 81; 
		public const short STANDARD_RESPONCE = 77; 
		/// <summary>
		/// From STANDARD_RESPONCE (77) to the end of the list, values never decrease in declaration
		/// order. Only the four entries with 139 repeat a value, so the last field holds the
		/// largest id.
		/// </summary>
		public const short DRAWPATH_RESPONCE = 84; 
		public const short GLOBAL_MOVE_RESPONCE = 87; 
		public const short MEETING_RESPONCE = 89; 
		public const short OTHER_ABILITY_RESPONCE = 92; 
		public const short ABILITY_INFO_RESPONCE = 95; 
		public const short MARKET_CONTENT_RESPONCE = 102; 
		public const short USER_ENCHANTMENT_RESPONCE = 109; 
		public const short BAR_CONTENT_RESPONCE = 113; 
		public const short SPYGLASS_RESPONCE = 115; 
		public const short QUESTSTATUS_RESPONCE = 120; 
		public const short QUESTLIST_RESPONCE = 122; 
		public const short MINES_INFO_RESPONCE = 125; 
		public const short MINE_INFO_RESPONCE = 126; 
		public const short DISTR_INFO_RESPONCE = 129; 
		public const short START_ATTACK_RESPONCE = 131; 
		public const short LIGHT_RANGE_RESPONCE = 132; 
		/// <summary>
		/// Four names share 139: USE_SKILL, USE_DODGE, USE_QUICK_SLOT and USE_BUTTON. C# rejects
		/// two case labels with the same constant value, so a switch over these ids can hold only
		/// one case for 139, and that branch serves all four. DebugGetResponseName reports just one
		/// of these names.
		/// </summary>
		public const short USE_SKILL_RESPONCE = 139; 
		public const short USE_DODGE_RESPONCE = 139; 
		public const short USE_QUICK_SLOT_RESPONCE = 139; 
		public const short USE_BUTTON_RESPONCE = 139; 
		public const short KILL_LIST_RESPONCE = 140; 
		public const short FIGHTER_STATE_RESPONCE = 142; 
		public const short MESSAGE_RESPONCE = 144; 
    public const short ASSASSINATIONS_LIST_RESPONCE = 147; 
    public const short TOP_PROFESSION_RESPONCE = 151; 
    public const short STAKE_RESPONCE = 153; 
    public const short MOVE_MODE_RESPONCE = 155;
    public const short SINGLE_THING_INVENTORY_RESPONCE = 158;
    public const short USER_CLASS_RESPONCE = 160;
    public const short COMBAT_INFO_RESPONCE = 161;
    public const short SUMMON_CREATURE_RESPONCE = 163;
    public const short MERCENARY_LIST_RESPONCE = 165;
    public const short MERCENARY_RESPONCE = 167;
    public const short INVITATION_STATUS_RESPONCE = 169;
    public const short GIFT_LIST_RESPONCE = 172;
    public const short GIFT_REMOVE_RESPONCE = 174;
    public const short SIMPLE_USERLIST_RESPONCE = 176;
    public const short CHECK_FOR_THING_RESPONCE = 178;
    public const short GLOBAL_ENCHANTMENTS_RESPONCE = 180;
    public const short USER_CULT_RESPONCE = 181;
    public const short GLOBAL_TELEPORT_RESPONCE = 183;
    public const short INC_SCOUTING_RESPONCE = 185;
    public const short ACTIVATE_IMMUNITY_RESPONCE = 187;
    public const short CLAN_DONATE_RESPONCE = 192;
    public const short UNBIND_RESPONCE = 193;
    public const short SIMPLE_CASTLE_INFO_RESPONCE = 194;
    public const short CASTLE_INFO_RESPONCE = 195;
    public const short CASTLE_BONUS_RESPONCE = 197;
    public const short CASTLE_BUILDINGS_RESPONCE = 199;
    public const short BUILD_RESPONCE = 201;
    public const short OBLIVION_RESPONCE = 207;
    public const short DISAVOWAL_RESPONCE = 208;
    public const short DMRESULTS_RESPONCE = 209;
    public const short LEAVE_RESPONCE = 210;
    public const short SYSTEM_USERINFO_RESPONCE = 212;
    public const short REQUEST_CAPTCHA_RESPONCE = 214;
    public const short CAPTCHA_RESPONCE = 216;
    public const short BANK_RESPONCE = 217;
    public const short BEST_CLAN_RESPONCE = 219;
    public const short CAN_LEAVE_COMBAT_RESPONCE = 220;
    public const short PROPOSALS_RESPONCE = 223;
    public const short THINGINFO_RESPONCE = 225;
    public const short MARKETBUY_RESPONCE = 226;
		public const short MARKETSELL_RESPONCE = 227;
		public const short MARKETCHANGE_PRICE_RESPONCE = 228;
		public const short MARKETCHANGE_PASSWORD_RESPONCE = 229;
		public const short MARKETREMOVE_RESPONCE = 230;
		public const short PLAYER_HAUNTING_RESPONCE = 231;
		public const short QUESTS_BY_STATUS_RESPONCE = 232;
		public const short FRIENDS_LIST_RESPONCE = 234;
		public const short PROMT_LIST_RESPONCE = 237;
		public const short CONFIRM_FRIEND_RESPONCE = 239;
		public const short INVITE_FRIEND_RESPONCE = 242;
		public const short QUEST_DIALOG_RESPONCE = 245;
		public const short DETAIL_QUEST_INFO_RESPONCE = 248;
		public const short REPARTITION_PRICE_RESPONCE = 251;
		public const short CHANGE_STATS_RESPONCE = 252;
		public const short UID_RESPONCE = 254;
		public const short AVAILABLE_CHARACTERS_RESPONCE = 255;
		/// <summary>
		/// CREATE_CHARACTER_RESPONCE (257) is the first value above 255, the largest an unsigned
		/// byte can hold. A short holds values up to 32767, and the highest id here is 450.
		/// </summary>
		public const short CREATE_CHARACTER_RESPONCE = 257;
        public const short HINT_RESPONCE = 258;
        public const short MASTERY_HINT_RESPONCE = 260;
        public const short CLANICON_AVAILABLE_RESPONCE = 263;
        public const short CREATE_CLAN_RESPONCE = 265;
        public const short CLAN_RIGHTS_RESPONCE = 267;
        public const short CLAN_RELATIONS_RESPONCE = 269;
        public const short CHANGE_CLAN_RELATION_RESPONCE = 271;
        public const short NOTSIGNED_AGREEMENTS_RESPONCE = 273;
		public const short ACCEPT_AGREEMENT_RESPONCE = 275;
		public const short CLAN_MEMBERS_RESPONCE = 277;
		public const short CLAN_CANDIDATES_RESPONCE = 279;
		public const short REMOVE_CANDIDATE_RESPONCE = 281;
		public const short ADD_CANDIDATE_RESPONCE = 283;
		public const short CLAN_POSTS_RESPONCE = 285;
		public const short CHANGE_USER_POST_RESPONCE = 287;
		public const short CREATE_CLAN_POST_RESPONCE = 289;
		public const short REMOVE_CLAN_POST_RESPONCE = 291;
		public const short CHANGE_POST_RIGHTS_RESPONCE = 293;
		public const short CLAN_ATTACK_LIST_RESPONCE = 295;
		public const short DECLARE_ATTACK_RESPONCE = 297;
        public const short CLANS_WITH_RELATION_RESPONCE = 299;
        public const short LOCATIONID_RESPONCE = 301;
        /// <summary>
        /// From here on most names end in RESPONSE rather than RESPONCE. LEVELUP_MESSAGE,
        /// BUY_BY_DEALER_CONFIRMATION and NEW_COMBAT_RESULT_RESPONCE break that pattern, and
        /// SPELL_ICON_DISABLE_BY_MANA and UNITY3D_COMBAT_REFRESH_STATE_VISUAL_EFFECTS carry neither
        /// suffix.
        /// </summary>
        public const short COUNTER_BY_QUEST_RESPONSE = 303;
        public const short DIALOG_NOTIFICATION_RESPONSE = 304;
        public const short NPC_NOTIFICATION_RESPONSE = 305;
        public const short LEVELUP_MESSAGE = 306;
        public const short SEND_GIFT_RESPONSE = 307;
        public const short SHOP_GIFT_CONTENT_RESPONSE = 308;
        public const short OFFLINE_MESSAGE_COST_RESPONSE = 309;
        public const short OFFLINE_MESSAGE_RESPONSE = 310;
        public const short CHANGE_PASSWORD_RESPONSE = 311;
        public const short CHANGE_SETTINGS_RESPONSE = 312;
        public const short RETURN_TO_ILLENIUM_RESPONSE = 313;
        public const short DODGES_LIST_RESPONSE = 314;
        public const short ACTIVE_ABILITY_LIST_RESPONSE = 315;
        public const short REFRESH_SPELLBOOK_RESPONSE = 316;
        public const short REFRESH_RANGE_RESPONSE = 317;
        public const short BUY_EXPOWER_RESPONSE = 318;
		public const short COMBAT_NOTIFICATION_MESSAGE_RESPONSE = 319;
        public const short COMBAT_DECAY_PLAYER_RESPONSE = 320;
		/// <summary>
		/// SERVER_DATETIME_RESPONSE is 322, which leaves 321 unused. Further on, 331, 342, 435 and
		/// 436 are also gaps, and looking any of them up gives null.
		/// </summary>
		public const short SERVER_DATETIME_RESPONSE = 322;
		public const short GET_CLIENT_ID_RESPONSE = 323;
		public const short SOCIAL_AUTHORIZATION_RESPONSE = 324;
		public const short NEW_MERCENARY_INVITATION_RESPONSE = 325;
		public const short GAMEKEY_EXPIRED_RESPONSE = 326;
		public const short JOIN_MERCENARY_INVITATION_RESPONSE = 327;
		public const short INVALIDATE_GAMEKEY_RESPONSE = 328;
		public const short THING_NAME_RESPONSE = 329;
		public const short COMBAT_DIALOG_RESPONSE = 330;
		public const short USER_CHANGE_MEMO_RESPONSE = 332;
		public const short USER_LEVEL_UP_GET_DIALOG_RESPONSE = 333;
		public const short USER_LEVEL_UP_SELECT_CLASS_RESPONSE = 334;
		public const short USER_LEVEL_UP_DEFAULT_LEVELUP_RESPONSE = 335;
		public const short USER_REFRESH_TIMEUNITS_RESPONSE = 336;
		public const short SYSTEM_PRICE_RESPONSE = 337;
		public const short CHANGE_CLAN_LEADER_RESPONSE = 338;
		public const short CHANGE_CLAN_NAME_RESPONSE = 339;
		public const short CHANGE_CLAN_URL_RESPONSE = 340;
		public const short CHANGE_CLAN_ICON_RESPONSE = 341;
		public const short BUY_GOLD_BY_INTEGRATORS_RESPONSE = 343;
		public const short PAYMENT_NOTIFICATION_RESPONSE = 344;
        public const short DEALER_LIST_RESPONSE = 345;
        public const short BUY_BY_DEALER_CONFIRMATION = 346;
        public const short QUICK_SLOTS_RESPONSE = 347;
        public const short SOUND_RESPONSE = 348;
        public const short CREATE_ACCOUNT_FOR_ANONYMOUS_USER_RESPONSE = 349;
        public const short COMPULSORY_REGISTRATION_RESPONSE = 350;
        public const short NEW_COMBAT_RESULT_RESPONCE = 351;
        public const short COMBAT_INDICATORS_RESPONSE = 352;
        public const short BEGIN_ROUND_COMBAT_INDICATORS_RESPONSE = 353;
        /// <summary>
        /// Pairs by name with USER_STATS_RESPONCE (10) above; the two fields hold different ids.
        /// </summary>
        public const short USER_STATS_RESPONSE = 354;
        public const short OPEN_VIP_DIALOG_RESPONSE = 355;
        public const short MAKE_VIP_RESPONSE = 356;
        public const short CHANGE_VIP_RESPONSE = 357;
        public const short SPELL_ICON_DISABLE_BY_MANA = 358;
        public const short THING_TYPE_TABS_RESPONSE = 359;
        public const short SHOP_BLACKSMITH_CONTENT_RESPONSE = 360;
        public const short REPAIR_ALL_THINGS_RESPONSE = 361;
        public const short GET_NPC_INFO_RESPONSE = 362;
		public const short GET_SPELL_DESCRIPTION_RESPONSE = 363;
		public const short NPC_FACES_LIST_RESPONSE = 364;
		public const short DETAIL_INFO_FACE_RESPONSE = 365;
		public const short USER_PANEL_RESPONSE = 366;
		public const short USER_PANEL_CHANGE_TALLS_RESPONSE = 367;
		public const short USER_PANEL_CHANGE_GOLDS_RESPONSE = 368;
		public const short USER_PANEL_CHANGE_ARTCrystalS_RESPONSE = 369;
		public const short USER_PANEL_CHANGE_WARRIOR_RESPONSE = 370;
		public const short USER_PANEL_CHANGE_TROPHY_RESPONSE = 371;
		public const short USER_PANEL_CHANGE_RELICTS_RESPONSE = 372;
		public const short LOGON_CONTINUOS_DAY_RESPONSE = 373;
		public const short SELECT_LOGON_CHEST_RESPONSE = 374;
		public const short REFRESH_USED_THING_PANEL_RESPONSE = 375;
		public const short REFRESH_USER_ENCHANTMENTS_PANEL_RESPONSE = 376;
		public const short USER_ENCHANTMENTS_HINT_BY_GROUP_RESPONSE = 377;
		public const short SHOP_STORE_CONTENT_RESPONSE = 378;
		public const short ENCHANTMENT_GROUPS_BY_USER_RESPONSE = 379;
		public const short THING_TAB_INVENTORY_RESPONSE = 380;
		public const short BOX_TAB_RESPONSE = 381;
		public const short CLAN_TREASURY_RESPONSE = 382;
		public const short CLAN_TREASURY_INFO_RESPONSE = 383;
		public const short GET_MARKET_PRICE_RESTRICTION_RESPONSE = 384;
		public const short GENERAL_THING_HINT_RESPONSE = 385;
		public const short CONTEXT_THING_HINT_RESPONSE = 386;
		public const short CONTEXT_INVENTORY_THING_HINT_RESPONSE = 387;
		public const short GENERAL_RECIPE_HINT_RESPONSE = 388;
		public const short PAYMENT_DIALOG_RESPONSE = 389;
		public const short PAY_BY_PAYMENT_DIALOG_RESPONSE = 390;
		public const short CONTEXT_CLAN_TREASURY_THING_HINT_RESPONSE = 391;
		public const short PRESCRIPTION_LIST_RESPONSE = 392;
		public const short CRAFT_DIALOG_RESPONSE = 393;
		public const short ARTEFACT_INFO_RESPONSE = 394;
		public const short ARTEFACT_CREATE_RESPONSE = 395;
		public const short ARTEFACT_RESHOE_RESPONSE = 396;
		public const short ARTEFACT_UPDATE_RESPONSE = 397;
		public const short ARTEFACT_DISASSEMBLE_RESPONSE = 398;
		public const short ARTEFACT_AVIABLE_BUTTONS_RESPONSE = 399;
		public const short ARTEFACT_LIST_FOR_OPERATION_RESPONSE = 400;
		public const short ARTEFACT_NEW_CREDIT_RESPONSE = 401;
		public const short ARTEFACT_EXIST_CREDIT_RESPONSE = 402;
		public const short ARTEFACT_PAY_CREDIT_RESPONSE = 403;
		public const short ANNOUNCE_PARTICIPANTS_UPDATE_RESPONSE = 404;
		public const short FRIENDS_CHANGED_RESPONSE = 405;
		public const short CONGRATULATION_DIALOG_RESPONSE = 406;
		public const short COMBAT_USERS_WITH_CHANGING_STATES_RESPONSE = 407;
		public const short STATE_GROUPS_ON_USER_RESPONSE = 408;
		public const short GET_ACTION_EFFECT_DESCRIPTION_RESPONSE = 409;
		public const short CLIENT_VERSION_CHECK_RESPONSE = 410;
		public const short SHOW_MESSAGE_BOX_RESPONSE = 411;
		public const short INVENTORY_WEAR_RESPONSE = 412;
		public const short SOCIAL_AUTHORIZATION_STORE_GAMEKEY_RESPONSE = 413;
		public const short KEEP_ALIVE_RESPONSE = 414;
		public const short COMBAT_INITIALIZED_RESPONSE = 415;
		public const short THING_CONTEXT_ACTION_RESPONSE = 416;
		public const short FORCE_CHANGE_PASSWORD_RESPONSE = 417;
		public const short FORCE_CHANGE_PASSWORD_RESULT_RESPONSE = 418;
		public const short DYNAMIC_HINT_RESPONSE = 419;
		public const short GENERATE_RANDOM_LOGIN_RESPONSE = 420;
		public const short UPDATE_USER_INDICATORS_RESPONSE = 421;
		public const short CONTEXT_QUICK_BUTTON_HINT_RESPONSE = 422;
		public const short DYNAMIC_HINT_LIST_RESPONSE = 423;
		public const short STORE_CONSUME_PURCHASE_RESPONSE = 424;
		public const short PLAY_MARKET_CONSUME_PURCHASES_RESPONSE = 425;
		public const short PAYMENT_DIALOGS_RESPONSE = 426;
		public const short BEGIN_MOVE_RESPONSE = 427;
		/// <summary>
		/// Pairs by name with GLOBAL_POSITION_RESPONCE (81) above. Both fields exist with unrelated
		/// values, so a search by name must cover both spellings to find every use.
		/// </summary>
		public const short GLOBAL_POSITION_RESPONSE = 428;
		public const short INSUFFICIENT_CASH_RESPONSE = 429;
		public const short SCOUTING_RESPONSE = 430;
		public const short QUEST_REWARD_RESPONSE = 431;
		public const short USER_SPELLBOOK_DODGES_LIST_RESPONSE = 432;
		public const short UNITY3D_USER_INFO_RESPONSE = 433;
        public const short UNITY3D_COMBAT_REFRESH_STATE_VISUAL_EFFECTS = 434;
        public const short GLOBAL_MAP_TRANSPORT_RESPONSE = 437;
	    public const short GET_ATTACHED_SOCIAL_NETWORKS_RESPONSE = 438;
        public const short ATTACH_SOCIAL_NETWORK_RESPONSE = 439;
        public const short USER_PROFESSION_LIST_RESPONSE = 440;
        public const short STUDY_PROFESSION_RESPONSE = 441;
		public const short CRAFT_RESULTS_DIALOG_RESPONSE = 442;
		public const short UNITY3D_SHOW_DAILY_REWARD_SCENE_RESPONSE = 443;
		public const short UNITY3D_GET_DAILY_REWARD_RESPONSE = 444;
		public const short UNITY3D_DAILY_TASK_LIST_RESPONSE = 445;
		public const short UNITY3D_REFUSE_DAILY_TASK_RESPONSE = 446;
		public const short UNITY3D_DAILY_TASKS_PROGRESS_RESPONSE = 447;
		public const short UNITY3D_GET_UNITY_ADS_REWARD_RESPONSE = 448;
		public const short UNITY3D_SHOW_UNITY_ADS_REGISTRATION_RESPONSE = 449;
		/// <summary>
		/// This is the last and highest id, 450. DebugGetResponseName returns null for any larger
		/// value, such as 451.
		/// </summary>
		public const short UNITY3D_SOCIAL_AUTH_LONG_POLLING_RESPONSE = 450;

    // For debugging purposes
    private static IDictionary<short, string> _debugConstsNames = null;
    /// <summary>
    /// Returns the name of the field whose value equals responseId: 4 gives "CHAT_RESPONCE" and 3
    /// gives null. The first call fills the static name map, and later calls only read it.
    /// </summary>
    public static string DebugGetResponseName(short responseId)
    {
      // A null map means it has not been built yet. It is filled completely inside this block
      // before the lookup below, and it is never rebuilt afterwards.
      if (_debugConstsNames == null)
      {
        var type = typeof(ResponseConsts);
        _debugConstsNames = new Dictionary<short, string>();
        // GetFields() with no binding flags returns only public fields, so the private map itself
        // is not listed. Const fields count as public static fields, so they are included.
        var fields = type.GetFields();
        foreach (var field in fields)
        {
          // Only short-typed fields go into the map, so a public field of any other type would be
          // left out.
          if (field.FieldType == typeof(short))
          {
            // GetValue(null) reads a static field without an instance, and the unboxing cast
            // requires the value to be exactly a short, which the check above ensures. The indexer
            // overwrites existing keys, so for 139 the map keeps whichever of the four names is
            // enumerated last.
            _debugConstsNames[(short)field.GetValue(null)] = field.Name;
          }
        }
      }
      // The dictionary indexer throws KeyNotFoundException for an id no field carries. Catching it
      // turns an unknown id into a null result rather than an error, so callers must handle null,
      // for example when logging id 3.
      try
      {
        return _debugConstsNames[responseId];
      }
      catch (KeyNotFoundException)
      {
        return null;
      }
    }
}
