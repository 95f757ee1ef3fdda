/*
 * Maps game concepts such as quest states, chat tabs, quick buttons, currencies and equipment
 * slots to sprite names, then fetches those sprites through one shared sprite manager. There are
 * two lookup paths. Fixed atlases are addressed by an atlas-name constant plus a sprite name.
 * Dynamic atlases go through AtlasesDatabase, which turns an EAtlasType and a name into a
 * CustomSpriteInfo that the manager then loads. Some getters log a warning and fall back to an
 * "unknown" image through GetUnknownSprite or GetDynamicSpriteWithDefault; the rest return
 * whatever the manager or database yields.
 */
using System;
using UnityEngine;

public static class AtlasUtils
{
	/// <summary>
	/// Names of the fixed atlases, passed straight to the sprite manager as the atlas argument, so
	/// each must match an atlas name the manager knows, "-1" suffixes included.
	/// </summary>
	private const string GUI_SMALL_ICON_ATLAS = "gui_small_icon_atlas-1";
	private const string GUI_VERY_SMALL_ICON_ATLAS = "gui_very_small_icon_atlas-1";
	private const string GUI_CURRENCY_ICON_ATLAS = "gui_currency_icons_atlas-1";
	private const string GUI_DIALOG_HEADERS_ATLAS = "gui_dialog_headers_atlas";
	private const string INVENTORY_BACKGROUND_ATLAS = "gui_inventory_background_atlas-1";
	private const string INVENTORY_EMPTY_SLOTS_ATLAS = "gui_inventory_empty_slots_atlas-1";
	private const string USER_ROW_ICONS_ATLAS = "gui_user_row_icons_atlas";
	private const string NPC_ICONS_ATLAS = "small_npc_faces_atlas";
	private const string RACE_AND_CLASS_ICON_ATLAS = "races_and_classes_atlass";
	private const string SQUARE_ABILITY_ICON_ATLAS = "square_ability_icons_atlas";
	private const string BOTTOM_PANEL_ATLAS = "gui_bottom_panel_atlas-1";
	private const string CLASS_ATLAS = "class_skills_atlas";
	private const string MESSAGE_BOX_ICONS_ATLAS = "gui_dialog_left_image_atlas-1";
	private const string PAYMENT_SERVICE_ATLAS = "gui_gold_service_atlas";
	private const string TABS_BUTTONS_ATLAS = "gui_tabs_and_buttons_atlas-1";
	private const string CREATE_FIGHT_ATLAS = "gui_fight_create_atlas-1";
	private const string GLOBAL_MAP_ATLAS = "selectionatlas";
	private const string TUTORIAL_ATLAS = "helpatlas";
	private const string RATE_APP_ATLAS = "gui_dialog_rate_application_atlas-1";
	private const string DAILY_TASK_AVATARS = "daily_quest_avatar";
	private const string SYSTEM_IMAGES_ATLAS = "system_images_atlas-1";
	/// <summary>
	/// Resolved once, when the class is first initialized, and shared by every getter, so the
	/// ISpriteManager binding must be registered before any AtlasUtils member is used.
	/// </summary>
	private static readonly ISpriteManager Manager = DependencyContainer.GetContainer().Resolve<ISpriteManager>();


	/// <summary>
	/// Unpacks a quick button into the overload below; note that quick-slot items are named from
	/// Unity3DCombatIconAtlasId, not from Id.
	/// </summary>
	public static Sprite GetQuickButtonSprite(IQuickButton button)
	{
		return GetQuickButtonSprite(button.QuickButtonType, button.Id, button.Unity3DCombatIconAtlasId);
	}

	public static Sprite GetBottomPanelSpriteByName(string name)
	{
		return Manager.GetSpriteByName(BOTTOM_PANEL_ATLAS, name);
	}

	public static Sprite GetQuestStatusIcon(EQuestStatus status)
	{
		// Only not-found and active quests have icons; any other status leaves the name null,
		// which goes to the lookup and, if nothing comes back, to the logged fallback.
		string spriteName = null;
		switch (status)
		{
			case EQuestStatus.QUEST_NOT_FOUND:
				spriteName = "questNew";
				break;
			case EQuestStatus.QUEST_ACTIVE:
				spriteName = "questInprogress";
				break;
			default:
				break;
		}
		Sprite sprite = Manager.GetSpriteByName(NPC_ICONS_ATLAS, spriteName);
		if (sprite == null)
		{
			Debug.Log(spriteName + " not found in " + NPC_ICONS_ATLAS);
		}
		return sprite ?? GetUnknownSprite(NPC_ICONS_ATLAS, spriteName);
	}

	public static Sprite GetQuestNpcFaceBackground()
	{
		return Manager.GetSpriteByName(NPC_ICONS_ATLAS, "questAvaBorder");
	}

	/// <summary>
	/// Unlike GetQuestStatusIcon, every unlisted value maps to "questInfo", and the icons come from
	/// the very small icon atlas rather than the NPC atlas.
	/// </summary>
	public static Sprite GetQuestForwardIcon(EForwardIcon status)
	{
		string spriteName;
		switch (status)
		{
			case EForwardIcon.NEW_QUEST:
				spriteName = "questNew";
				break;
			case EForwardIcon.ACTIVE_QUEST:
				spriteName = "questInprogress";
				break;
			default:
				spriteName = "questInfo";
				break;
		}
		Sprite sprite = Manager.GetSpriteByName(GUI_VERY_SMALL_ICON_ATLAS, spriteName);
		if (sprite == null)
		{
			Debug.Log(spriteName + " not found in " + GUI_VERY_SMALL_ICON_ATLAS);
		}
		return sprite ?? GetUnknownSprite(GUI_VERY_SMALL_ICON_ATLAS, spriteName);
	}

	public static Sprite GetRateDialogSprite(string name)
	{
		return Manager.GetSpriteByName(RATE_APP_ATLAS, name);
	}

	/// <summary>
	/// Picks one of two fixed atlases by enum; an unlisted value skips the lookup and goes straight
	/// to the unknown sprite.
	/// </summary>
	public static Sprite GetBottomPanelSprite(EBottomPanelAtlas atlas, string name)
	{
		string atlasName;
		Sprite sprite;
		switch (atlas)
		{
			case EBottomPanelAtlas.Npc:
				sprite = Manager.GetSpriteByName(NPC_ICONS_ATLAS, name);
				atlasName = NPC_ICONS_ATLAS;
				break;
			case EBottomPanelAtlas.BottomPanel:
				sprite = Manager.GetSpriteByName(BOTTOM_PANEL_ATLAS, name);
				atlasName = BOTTOM_PANEL_ATLAS;
				break;
			default:
				sprite = null;
				atlasName = "[atlas undefined]";
				break;
		}
		if (sprite == null)
		{
			Debug.Log(name + " not found in " + atlasName);
		}
		// The fallback warning names the enum member (for example "Npc"), not the atlas constant
		// shown in the Debug.Log line above.
		return sprite ?? GetUnknownSprite(atlas.ToString(), name);
	}

	/// <summary>
	/// Same fallback as the other getters but without the extra Debug.Log, so only the warning from
	/// GetUnknownSpriteName is written.
	/// </summary>
	public static Sprite GetNpcAvatar(string name)
	{
		var sprite = Manager.GetSpriteByName(NPC_ICONS_ATLAS, name);
		return sprite ?? GetUnknownSprite(NPC_ICONS_ATLAS, name);
	}


	/// <summary>
	/// Each chat tab has its own image in the tabs-and-buttons atlas; COMBAT uses the "log" image,
	/// and unlisted tabs pass a null name to the fallback path.
	/// </summary>
	public static Sprite GetChatTabSprite(EChatTab tab)
	{
		string spriteName = null;
		switch (tab)
		{
			case EChatTab.ALIANCE:
				spriteName = "chatTab_aliance";
				break;
			case EChatTab.CLAN:
				spriteName = "chatTab_clan";
				break;
			case EChatTab.COMBAT:
				spriteName = "chatTab_log";
				break;
			case EChatTab.GENERAL:
				spriteName = "chatTab_main";
				break;
			case EChatTab.TEAM:
				spriteName = "chatTab_team";
				break;
			case EChatTab.PRIVATE:
				spriteName = "chatTab_private";
				break;
			default:
				break;
		}
		Sprite sprite = Manager.GetSpriteByName(TABS_BUTTONS_ATLAS, spriteName);
		if (sprite == null)
		{
			Debug.Log(spriteName + " not found in " + TABS_BUTTONS_ATLAS);
		}
		return sprite ?? GetUnknownSprite(TABS_BUTTONS_ATLAS, spriteName);
	}

	/// <summary>
	/// Builds a dynamic combat-icon name from a type prefix plus an id, e.g. SPELL with id 12 gives
	/// "spell12" and SKILL with id 5 gives "ability5". Unlisted types pass a null name on, which
	/// ends in the unknown sprite if the database has no entry.
	/// </summary>
	public static Sprite GetQuickButtonSprite(EQuickButtonType type, int id, int unity3DcombatIconAtlasId)
	{
		string name = null;
		switch (type)
		{
			case EQuickButtonType.DODGE:
				name = "dodge" + id;
				break;
			case EQuickButtonType.SPELL:
				name = "spell" + id;
				break;
			case EQuickButtonType.SKILL:
				name = "ability" + id;
				break;
			case EQuickButtonType.QUICK_SLOT:
				// An id of exactly -2 selects the fixed "item20000_d" image; for every other id
				// the name comes from the atlas id instead, e.g. atlas id 305 gives "item305".
				if (id != -2)
				{
					name = "item" + unity3DcombatIconAtlasId;
				}
				else
				{
					name = "item20000_d";
				}
				break;
			default:
				break;
		}
		return GetDynamicSpriteWithDefault(EAtlasType.COMBAT_ICONS_ATLAS, name);
	}

	/// <summary>
	/// Disabled variant of the item20000 icon, from the same dynamic combat atlas and with the same
	/// fallback.
	/// </summary>
	public static Sprite GetDisableSummonHornIconSprite()
	{
		return GetDynamicSpriteWithDefault(EAtlasType.COMBAT_ICONS_ATLAS, "item20000disable");
	}

	/// <summary>
	/// Resolves a state icon in two steps. The type prefix plus the id forms a key (Aura with id 7
	/// gives "skill7", DodgeEffect with id 3 gives "dodge3"). IconNamesDatabase then maps that key
	/// to the real icon name, which is fetched from the dynamic enchantment atlas.
	/// </summary>
	public static Sprite GetStateSprite(EStateType stateType, int stateId)
	{
		string spriteName = null;
		switch (stateType)
		{
			case EStateType.UseThingEffect:
				spriteName = "usething" + stateId;
				break;
			case EStateType.Enchantment:
				spriteName = "spell" + stateId;
				break;
			case EStateType.ActiveAbility:
			case EStateType.AbilityEffect:
			case EStateType.Aura:
				spriteName = "skill" + stateId;
				break;
			case EStateType.ActiveDodge:
			case EStateType.DodgeEffect:
				spriteName = "dodge" + stateId;
				break;
			case EStateType.GlobalEnchantment:
				spriteName = "ench" + stateId;
				break;
			default:
				break;
		}
		// An unmapped key is logged and replaced by "unknown", which is then looked up in the
		// enchantment atlas itself rather than in the system images atlas.
		string iconName = IconNamesDatabase.Instance.GetData(spriteName);
		if (iconName == null)
		{
			iconName = GetUnknownSpriteName(EAtlasType.ENCHANTMENT_ICONS_ATLAS.ToString(), spriteName);
		}
		spriteName = iconName;
		// If the mapped icon has no database entry, a second warning is logged and "unknown" is
		// tried in the same enchantment atlas; the result is null when that entry is absent too.
		return GetDynamicSprite(EAtlasType.ENCHANTMENT_ICONS_ATLAS, spriteName) ?? GetDynamicSprite(EAtlasType.ENCHANTMENT_ICONS_ATLAS, GetUnknownSpriteName(EAtlasType.ENCHANTMENT_ICONS_ATLAS.ToString(), spriteName));
	}

	/// <summary>
	/// Any value other than Positive or Negative gets the neutral frame.
	/// </summary>
	public static Sprite GetStateHighlightingSprite(EHighlightingType highlightingType)
	{
		string spriteName;
		switch (highlightingType)
		{
			case EHighlightingType.Positive:
				spriteName = "positiveFrame";
				break;
			case EHighlightingType.Negative:
				spriteName = "negativeFrame";
				break;
			default:
				spriteName = "neutralFrame";
				break;
		}
        
		// The frame's CustomSpriteInfo comes from the enchantment-atlas entries in AtlasesDatabase
		// and goes to the manager together with the sprite name.
		CustomSpriteInfo spriteInfo = AtlasesDatabase.Instance.GetData(new AtlasDatabaseKey(EAtlasType.ENCHANTMENT_ICONS_ATLAS, spriteName));
		return Manager.GetSpriteByName(spriteName,spriteInfo);
	}

	/// <summary>
	/// Shared by the combat and user-menu spell side getters so both use the same three names;
	/// unlisted sides yield string.Empty.
	/// </summary>
	private static string GetSpellSideSpriteName(ESpellSide side)
	{
		switch (side)
		{
			case ESpellSide.SPELL_SCHOOL_WHITE:
				return "WhiteMagic";
			case ESpellSide.SPELL_SCHOOL_BLACK:
				return "BlackMagic";
			case ESpellSide.SPELL_SCHOOL_ASTRAL:
				return "AstralMagic";
			default:
				return string.Empty;
		}
	}

	/// <summary>
	/// Combat version: looks the name up in the dynamic combat atlas, with the unknown sprite as
	/// fallback.
	/// </summary>
	public static Sprite GetSpellSideSprite(ESpellSide side)
	{
		string spriteName = GetSpellSideSpriteName(side);
		return GetDynamicSpriteWithDefault(EAtlasType.COMBAT_ICONS_ATLAS, spriteName);
	}

	/// <summary>
	/// User-menu version: same name, but from the fixed class skills atlas and with no fallback.
	/// </summary>
	public static Sprite GetUserMenuSpellSideSprite(ESpellSide side)
	{
		string spriteName = GetSpellSideSpriteName(side);
		return Manager.GetSpriteByName(CLASS_ATLAS, spriteName);
	}

	public static Sprite GetUserMenuDodgesSprite()
	{
		return Manager.GetSpriteByName(CLASS_ATLAS, "dodge");
	}

	public static Sprite GetClassAtlasSprite(string spriteName)
	{
		return Manager.GetSpriteByName(CLASS_ATLAS, spriteName);
	}

	/// <summary>
	/// Small parameter icons for ability descriptions; unlisted types pass a null name, and no
	/// fallback is applied.
	/// </summary>
	public static Sprite GetActionParamIcon(EActionParamIconType type)
	{
		string spriteName = null;
		switch (type)
		{
			case EActionParamIconType.ASTRAL_MAGIC_PROTECTION:
				spriteName = "astralMagicIcon";
				break;
			case EActionParamIconType.WHITE_MAGIC_PROTECTION:
				spriteName = "whiteMagicIcon";
				break;
			case EActionParamIconType.BLACK_MAGIC_PROTECTION:
				spriteName = "blackMagicIcon";
				break;
			case EActionParamIconType.STAMINA_COST:
				spriteName = "staminaIcon";
				break;
			case EActionParamIconType.EXPOWER_COST:
				spriteName = "expowerIcon";
				break;
			case EActionParamIconType.DURATION:
				spriteName = "durationIcon";
				break;
			case EActionParamIconType.MANA_COST:
				spriteName = "manaIcon";
				break;
			case EActionParamIconType.PROBABILITY:
				spriteName = "chanceIcon";
				break;
			case EActionParamIconType.RECHARGE:
				spriteName = "rechargeIcon";
				break;
			default:
				break;
		}
		return Manager.GetSpriteByName(GUI_VERY_SMALL_ICON_ATLAS, spriteName);
	}

	/// <summary>
	/// The name is built from the enum's integer value, so a tab type with value 3 maps to
	/// "thingtab_3"; renumbering the enum changes which image appears.
	/// </summary>
	public static Sprite GetThingTabImage(EThingTabType tabType)
	{
		string spriteName = "thingtab_" + (int)tabType;
		return Manager.GetSpriteByName(TABS_BUTTONS_ATLAS, spriteName);
	}

	/// <summary>
	/// Icons for six currencies; GetToPanelCurrency maps the same currencies to other names in the
	/// same atlas.
	/// </summary>
	public static Sprite GetCurrency(ECurrencyType currencyType)
	{
		string spriteName = null;
		switch (currencyType)
		{
			case ECurrencyType.Talls:
				spriteName = "tallIcon";
				break;
			case ECurrencyType.Gold:
				spriteName = "goldIcon";
				break;
			case ECurrencyType.Warrior:
				spriteName = "ratnikIcon";
				break;
			case ECurrencyType.Relict:
				spriteName = "relictIcon";
				break;
			case ECurrencyType.Trophy:
				spriteName = "changeIcon";
				break;
			case ECurrencyType.Artcrystal:
				spriteName = "crystalIcon";
				break;
			default:
				break;
		}
		return Manager.GetSpriteByName(GUI_CURRENCY_ICON_ATLAS, spriteName);
	}

	/// <summary>
	/// Unlisted tabs keep an empty name and get no fallback.
	/// </summary>
	public static Sprite GetCharacterMenuLeftPanelTabs(UserMenuController.ETabs tab)
	{
		string spriteName = string.Empty;
		switch (tab)
		{
			case UserMenuController.ETabs.Inventory:
				spriteName = "inventoryTabPic";
				break;
			case UserMenuController.ETabs.Stats:
				spriteName = "paramsTabPic";
				break;
			case UserMenuController.ETabs.Skills:
				spriteName = "skillsTabPic";
				break;
			case UserMenuController.ETabs.SpellBook:
				spriteName = "tabSpellBook";
				break;
			case UserMenuController.ETabs.Professions:
				spriteName = "professions";
				break;
		}
		return Manager.GetSpriteByName(TABS_BUTTONS_ATLAS, spriteName);
	}

	/// <summary>
	/// Each protection parameter shares one large icon with its magic school, e.g.
	/// ASTRAL_MAGIC_PROTECTION and SCHOOL_MAGIC_ASTRAL both give "astralMagicIconBig". A failed
	/// lookup falls back to the unknown sprite.
	/// </summary>
	public static Sprite GetCharacterParam(ECharacterParamType paramType)
	{
		string spriteName = null;
		switch (paramType)
		{
			case ECharacterParamType.STRENGTH:
				spriteName = "strengthIcon";
				break;
			case ECharacterParamType.CONSTITUTION:
				spriteName = "constitutionIcon";
				break;
			case ECharacterParamType.DEXTERITY:
				spriteName = "dexterityIcon";
				break;
			case ECharacterParamType.INTELLIGENCE:
				spriteName = "intelligenceIcon";
				break;
			case ECharacterParamType.LUCK:
				spriteName = "luckIcon";
				break;
			case ECharacterParamType.REACTION:
				spriteName = "reactionIcon";
				break;
			case ECharacterParamType.WISDOM:
				spriteName = "wisdomIcon";
				break;
			case ECharacterParamType.LEVEL:
				spriteName = "levelIcon";
				break;
			case ECharacterParamType.STAMINA:
				spriteName = "staminaIcon";
				break;
			case ECharacterParamType.ASTRAL_MAGIC_PROTECTION:
			case ECharacterParamType.SCHOOL_MAGIC_ASTRAL:
				spriteName = "astralMagicIconBig";
				break;
			case ECharacterParamType.WHITE_MAGIC_PROTECTION:
			case ECharacterParamType.SCHOOL_MAGIC_WHITE:
				spriteName = "whiteMagicIconBig";
				break;
			case ECharacterParamType.BLACK_MAGIC_PROTECTION:
			case ECharacterParamType.SCHOOL_MAGIC_BLACK:
				spriteName = "blackMagicIconBig";
				break;
			case ECharacterParamType.ARMOR:
				spriteName = "bodyArmorIcon";
				break;
			case ECharacterParamType.DAMAGE:
				spriteName = "damageValueIcon";
				break;
			case ECharacterParamType.RANGE:
				spriteName = "rangeIcon";
				break;
			case ECharacterParamType.EXPERIENCE:
				spriteName = "experienceIcon";
				break;
			case ECharacterParamType.RANK:
				spriteName = "combatRating";
				break;
			case ECharacterParamType.CAST_PROBABILITY:
				spriteName = "chanceIcon";
				break;
			case ECharacterParamType.EFFECT_DURATION:
				spriteName = "durationIcon";
				break;
			case ECharacterParamType.MANA_COST:
				// The same 25x25 mana image that GetManaIcon25x25 returns.
				spriteName = "ManaChange25x25";
				break;
			case ECharacterParamType.RECHARGE:
				spriteName = "rechargeIcon";
				break;
			default:
				break;
		}
		return Manager.GetSpriteByName(GUI_SMALL_ICON_ATLAS, spriteName) ?? GetUnknownSprite(GUI_SMALL_ICON_ATLAS, spriteName);
	}

	public static Sprite GetIncreaseArrow()
	{
		return Manager.GetSpriteByName(GUI_SMALL_ICON_ATLAS, "paramsUp");
	}

	public static Sprite GetDecreaseArrow()
	{
		return Manager.GetSpriteByName(GUI_SMALL_ICON_ATLAS, "paramsDown");
	}

	/// <summary>
	/// Images for empty equipment slots. Paired and additional slots share one image: all eight
	/// relic slots use "slot10", all four hand slots use "slot1", and both earring slots use
	/// "slot8". Unlisted slots pass a null name.
	/// </summary>
	public static Sprite getSlotIconSprite(ESlots.SlotType slotType)
	{
		string spriteName = null;
		switch (slotType)
		{
			case ESlots.SlotType.ARMORSLOT:
				spriteName = "slot4";
				break;
			case ESlots.SlotType.BELTSLOT:
				spriteName = "slot6";
				break;
			case ESlots.SlotType.BOOTSLOT:
				spriteName = "slot5";
				break;
			case ESlots.SlotType.EARINGSLOT1:
			case ESlots.SlotType.EARINGSLOT2:
				spriteName = "slot8";
				break;
			case ESlots.SlotType.GLOVESLOT:
				spriteName = "slot9";
				break;
			case ESlots.SlotType.HELMETSLOT:
				spriteName = "slot2";
				break;
			case ESlots.SlotType.KNEECAPSSLOT:
				spriteName = "slot7";
				break;
			case ESlots.SlotType.LEFTHANDSLOT:
			case ESlots.SlotType.RIGHTHANDSLOT:
			case ESlots.SlotType.ADDITIONALLEFTHANDSLOT:
			case ESlots.SlotType.ADDITIONALRIGHTHANDSLOT:
				spriteName = "slot1";
				break;
			case ESlots.SlotType.NECKLACESLOT:
				spriteName = "slot12";
				break;
			case ESlots.SlotType.OVERSLEEVESLOT:
				spriteName = "slot11";
				break;
			case ESlots.SlotType.RELICSLOT1:
			case ESlots.SlotType.RELICSLOT2:
			case ESlots.SlotType.RELICSLOT3:
			case ESlots.SlotType.RELICSLOT4:
			case ESlots.SlotType.ADDITIONALRELICSLOT1:
			case ESlots.SlotType.ADDITIONALRELICSLOT2:
			case ESlots.SlotType.ADDITIONALRELICSLOT3:
			case ESlots.SlotType.ADDITIONALRELICSLOT4:
				spriteName = "slot10";
				break;
			case ESlots.SlotType.RINGSLOT1:
			case ESlots.SlotType.RINGSLOT2:
			case ESlots.SlotType.RINGSLOT3:
			case ESlots.SlotType.RINGSLOT4:
				spriteName = "slot3";
				break;
			default:
				break;
		}
		return Manager.GetSpriteByName(INVENTORY_EMPTY_SLOTS_ATLAS, spriteName);
	}

	public static Sprite GetUserRowIcon(string icon)
	{
		return Manager.GetSpriteByName(USER_ROW_ICONS_ATLAS, icon);
	}

	/// <summary>
	/// Clan emblem background chosen by index, e.g. index 4 gives "iconcode_back_4".
	/// </summary>
	public static Sprite GetClanIconFonImage(int index)
	{
		return Manager.GetSpriteByName(USER_ROW_ICONS_ATLAS, "iconcode_back_" + index);
	}

	/// <summary>
	/// Foreground counterpart with its own index, e.g. index 4 gives "iconcode_foront_4".
	/// </summary>
	public static Sprite GetClanIconFrontImage(int index)
	{
		return Manager.GetSpriteByName(USER_ROW_ICONS_ATLAS, "iconcode_foront_" + index);
	}

	public static Sprite GetTutorialSpriteBySpriteName(string name)
	{
		return Manager.GetSpriteByName(TUTORIAL_ATLAS, name);
	}

	public static Sprite GetRaceIcon(EGender gender, ERaces race)
	{
		// Combines the race's byte value with a gender letter, "h" for MALE and "w" for any other
		// value, so race value 2 with a non-male gender gives "race_2_w".
		string spriteName = "race_" + (byte)race + "_" + (gender == EGender.MALE ? "h" : "w");
		return Manager.GetSpriteByName(RACE_AND_CLASS_ICON_ATLAS, spriteName);
	}

	public static Sprite GetGenericSkillsIcon()
	{
		return Manager.GetSpriteByName(CLASS_ATLAS, "classskills_0");
	}

	/// <summary>
	/// Returns exactly two icons, index 0 for subclass 1 and index 1 for subclass 2; a class with
	/// value 3 yields "classskills_3_1" and "classskills_3_2".
	/// </summary>
	public static Sprite[] GetSubclassIcons(ERPGClass rpgClass)
	{
		return new Sprite[2]
		{
			Manager.GetSpriteByName(CLASS_ATLAS, "classskills_" + (int)rpgClass + "_1"),
			Manager.GetSpriteByName(CLASS_ATLAS, "classskills_" + (int)rpgClass + "_2")
		};
	}

	public static Sprite GetSmallClassIcon(ERPGClass rpgClass)
	{
		return Manager.GetSpriteByName(USER_ROW_ICONS_ATLAS, "ClassIcon" + (int)rpgClass);
	}

	/// <summary>
	/// The disabled variant carries a "_d" suffix: class 2 gives "class_2" when enabled and
	/// "class_2_d" when not.
	/// </summary>
	public static Sprite GetBigClassIcon(ERPGClass rpgClass, bool enabled)
	{
		return Manager.GetSpriteByName(RACE_AND_CLASS_ICON_ATLAS, "class_" + (int)rpgClass + (enabled ? string.Empty : "_d"));
	}

	public static Sprite GetSquareSkillIcon(int skillId)
	{
		return Manager.GetSpriteByName(SQUARE_ABILITY_ICON_ATLAS, "ability_" + skillId);
	}

	/// <summary>
	/// Only forwards to Manager.Clear; what gets released is decided by the manager.
	/// </summary>
	public static void ClearUnusedAtlases()
	{
		Manager.Clear();
	}

	/// <summary>
	/// Only DEFAULT and PAYMENT have images; other values keep the empty name.
	/// </summary>
	public static Sprite GetMessageBoxIcon(EMessageBoxIcon iconType)
	{
		string spriteName = string.Empty;
		switch (iconType)
		{
			case EMessageBoxIcon.DEFAULT:
				spriteName = "defaultImage";
				break;
			case EMessageBoxIcon.PAYMENT:
				spriteName = "goldBuyImage";
				break;
		}
		return Manager.GetSpriteByName(MESSAGE_BOX_ICONS_ATLAS, spriteName);
	}
	public static Sprite GetCraftBackImage()
	{
		return Manager.GetSpriteByName(INVENTORY_EMPTY_SLOTS_ATLAS, "recipe_hint_background");
	}

	public static Sprite GetPaymentDialogTabImage(EPaymentDialogType paymentDialogType)
	{
		string spriteName = string.Empty;
		switch (paymentDialogType)
		{
			case EPaymentDialogType.DIALOG_TYPE_TALLS:
				spriteName = "tabTall";
				break;
			case EPaymentDialogType.DIALOG_TYPE_CRYSTALS:
				spriteName = "tabCrys";
				break;
			case EPaymentDialogType.DIALOG_TYPE_GOLD:
				spriteName = "tabGold";
				break;
		}
		return Manager.GetSpriteByName(PAYMENT_SERVICE_ATLAS, spriteName);
	}

	/// <summary>
	/// Appends the button id to a per-dialog base name, e.g. DIALOG_TYPE_GOLD with button 3 gives
	/// "goldPic3"; an unlisted dialog type leaves only the number as the name.
	/// </summary>
	public static Sprite GetPaymentDialogTopImage(EPaymentDialogType paymentDialogType, int buttonId)
	{
		string baseName = string.Empty;
	    switch (paymentDialogType)
	    {
	        case EPaymentDialogType.DIALOG_TYPE_TALLS:
	            baseName = "tallPic";
	            break;
	        case EPaymentDialogType.DIALOG_TYPE_CRYSTALS:
	            baseName = "crysPic";
	            break;
	        case EPaymentDialogType.DIALOG_TYPE_GOLD:
	            baseName = "goldPic";
	            break;
	    }
	    return Manager.GetSpriteByName(PAYMENT_SERVICE_ATLAS, baseName + buttonId);
	}

	public static Sprite GetPaymentDialogSprite(string name)
	{
		return Manager.GetSpriteByName(PAYMENT_SERVICE_ATLAS, name);
	}

	/// <summary>
	/// Unlike most getters here, an unlisted header type throws ArgumentOutOfRangeException instead
	/// of passing a null or empty name on.
	/// </summary>
	public static Sprite GetDialogHeader(EDialogHeaderType type)
	{
		string spriteName;
		switch (type)
		{
			case EDialogHeaderType.WinHeader:
				spriteName = "winHeader";
				break;
			case EDialogHeaderType.LooseHeader:
				spriteName = "looseHeader";
				break;
			case EDialogHeaderType.SummonHeader:
				spriteName = "SummonHeader";
				break;
			case EDialogHeaderType.GoldHeader:
				spriteName = "goldHeader";
				break;
			case EDialogHeaderType.LevelUpHeader:
				spriteName = "lvlUpHeader";
				break;
			case EDialogHeaderType.Scouting:
				spriteName = "fightHeader";
				break;
			case EDialogHeaderType.QuestAwardHeader:
				spriteName = "questCompleteHeader";
				break;
			default:
				throw new ArgumentOutOfRangeException("type");
		}
		return Manager.GetSpriteByName(GUI_DIALOG_HEADERS_ATLAS, spriteName);
	}

	public static Sprite GetInventoryBackgroundImageSprite()
	{
		return Manager.GetSpriteByName(INVENTORY_BACKGROUND_ATLAS, "inventory_background");
	}

	public static Sprite GetTabScrollIcon(bool isLeft)
	{
		string spriteName = isLeft ? "left_arrow" : "right_arrow";
		return Manager.GetSpriteByName(TABS_BUTTONS_ATLAS, spriteName);
	}

	/// <summary>
	/// Skill tree connector pieces share the class skills atlas with "classskills_0" and the
	/// subclass icons; unlisted gap types throw.
	/// </summary>
	public static Sprite GetSkillTreeGap(ESkillTreeGapType type)
	{
		string spriteName;
		switch (type)
		{
			case ESkillTreeGapType.Vertical:
				spriteName = "classskills_11";
				break;
			case ESkillTreeGapType.BottomLeftTopRight:
				spriteName = "classskills_10";
				break;
			case ESkillTreeGapType.TopLeftBottomRight:
				spriteName = "classskills_12";
				break;
			default:
				throw new ArgumentOutOfRangeException("type");
		}
		return Manager.GetSpriteByName(CLASS_ATLAS, spriteName);
	}

	/// <summary>
	/// Big faces are stored under the given name plus "_qs", e.g. "npc1" becomes "npc1_qs"; there
	/// is no fallback, so a name missing from the database returns null.
	/// </summary>
	public static Sprite GetBigNPCFaces(string name)
	{
		return GetDynamicSprite(EAtlasType.BIG_NPC_FACES_ATLAS, name + "_qs");
	}

	public static Sprite GetFightCreateAtlasSprite(string name)
	{
		return Manager.GetSpriteByName(CREATE_FIGHT_ATLAS, name);
	}

	/// <summary>
	/// The name uses the enum's integer value, e.g. value 5 gives "selectionAtlas_5".
	/// </summary>
	public static Sprite GetVertexIcon(EGlobalMapVertexIcon icon)
	{
		return Manager.GetSpriteByName(GLOBAL_MAP_ATLAS, "selectionAtlas_" + (int)icon);
	}

	/// <summary>
	/// Spell effect images come from the dynamic combat visualization atlas, with no fallback.
	/// </summary>
	public static Sprite GetSpellEffectSprite(int spellId)
	{
		return GetDynamicSprite(EAtlasType.COMBAT_VISUALIZATION_ATLAS, "spell" + spellId);
	}

	/// <summary>
	/// Currency images under other names than GetCurrency uses, from the same atlas; unlisted
	/// currencies pass a null name.
	/// </summary>
	public static Sprite GetToPanelCurrency(ECurrencyType currencyType)
	{
		string spriteName = null;
		switch (currencyType)
		{
			case ECurrencyType.Talls:
				spriteName = "add_tall";
				break;
			case ECurrencyType.Gold:
				spriteName = "add_gold";
				break;
			case ECurrencyType.Warrior:
				spriteName = "money_ratnik";
				break;
			case ECurrencyType.Relict:
				spriteName = "money_relict";
				break;
			case ECurrencyType.Trophy:
				spriteName = "money_chng";
				break;
			case ECurrencyType.Artcrystal:
				spriteName = "add_crys";
				break;
			default:
				break;
		}
		return Manager.GetSpriteByName(GUI_CURRENCY_ICON_ATLAS, spriteName);
	}

	/// <summary>
	/// Item images live in the dynamic THINGS atlas; null comes back when the database has no
	/// entry, without asking the manager.
	/// </summary>
	public static Sprite GetThingSprite(string name)
	{
		CustomSpriteInfo spriteInfo = AtlasesDatabase.Instance.GetData(new AtlasDatabaseKey(EAtlasType.THINGS, name));
		return (spriteInfo != null) ? Manager.GetSpriteByName(name, spriteInfo) : null;
	}

	public static Sprite GetManaIcon25x25()
	{
		return Manager.GetSpriteByName(GUI_SMALL_ICON_ATLAS, "ManaChange25x25");
	}

	public static Sprite GetStaminaCostIcon25x25()
	{
		return Manager.GetSpriteByName(GUI_SMALL_ICON_ATLAS, "StaminaChange25x25");
	}

	public static Sprite GetExpowerCostIcon25x25()
	{
		return Manager.GetSpriteByName(GUI_SMALL_ICON_ATLAS, "ExpowerChange29x29");
	}

	internal static Sprite GetMovementTimeUnitsIcon()
	{
		return AtlasUtils.Manager.GetSpriteByName(AtlasUtils.GUI_VERY_SMALL_ICON_ATLAS, "movementTimeUnitsIcon");
	}

    internal static Sprite GetRaceRoundAvatar(string spriteName)
    {
        // Dynamic lookup with no fallback, so a missing avatar gives null.
        return AtlasUtils.GetDynamicSprite(EAtlasType.RACE_ROUND_AVATARS_ATLAS, spriteName);
    }

    public static Sprite GetUserContextMenuSprite(EUserContextMenuAction sendMessage)
	{
		return null;
	}

	public static Sprite GetTabSkin(bool selection)
	{
		return Manager.GetSpriteByName(TABS_BUTTONS_ATLAS, selection ? "activeTab" : "inactiveTab");
	}

	/// <summary>
	/// Same dynamic, no-fallback lookup, in the default avatars atlas.
	/// </summary>
	public static Sprite GetDefaultSquareAvatar(string avatar)
	{
		return GetDynamicSprite(EAtlasType.RACE_DEFAULT_AVATARS_ATLAS, avatar);
	}

	public static Sprite GetProfessionIcon(int professionId)
	{
		// Profession icons share the square ability atlas, named "prof" plus the id, e.g. id 2
		// gives "prof2".
		return Manager.GetSpriteByName(SQUARE_ABILITY_ICON_ATLAS, "prof" + professionId);
	}

	public static Sprite GetKarmaIcon()
	{
		return Manager.GetSpriteByName(SQUARE_ABILITY_ICON_ATLAS, "ability_new1");
	}

	public static Sprite GetClanRatingIcon()
	{
		return Manager.GetSpriteByName(SQUARE_ABILITY_ICON_ATLAS, "ability_new2");
	}

	public static Sprite GetDailyQuestProgressAvatar(string name)
	{
		return Manager.GetSpriteByName(DAILY_TASK_AVATARS, name);
	}

	/// <summary>
	/// Logs the missing name and where it was sought, writing "[Dynamic atlas]" when the atlas name
	/// is null, and always returns the fixed name "unknown" for the caller to look up.
	/// </summary>
	private static string GetUnknownSpriteName(string atlasName, string nonFoundName)
	{
		Debug.LogWarning(string.Format("Sprite with name \"" + nonFoundName + "\" not found in atlas " + (atlasName ?? "[Dynamic atlas]"), new object[0]));
		return "unknown";
	}

	/// <summary>
	/// Final fallback for fixed-atlas getters: the "unknown" image from the system images atlas.
	/// The atlas name passed in appears only in the warning.
	/// </summary>
	private static Sprite GetUnknownSprite(string atlasName, string nonFoundName)
	{
		return Manager.GetSpriteByName(SYSTEM_IMAGES_ATLAS, GetUnknownSpriteName(atlasName, nonFoundName));
	}

	/// <summary>
	/// Dynamic atlases need a CustomSpriteInfo keyed by atlas type and name; without one the
	/// manager is never asked and null comes back.
	/// </summary>
	private static Sprite GetDynamicSprite(EAtlasType atlasType, string name)
	{
		CustomSpriteInfo spriteInfo = AtlasesDatabase.Instance.GetData(new AtlasDatabaseKey(atlasType, name));
		return (spriteInfo != null) ? Manager.GetSpriteByName(name, spriteInfo) : null;
	}

	/// <summary>
	/// Adds the system-atlas unknown image as fallback, with the enum member's name in the warning.
	/// </summary>
	private static Sprite GetDynamicSpriteWithDefault(EAtlasType atlasType, string name)
	{
		Sprite sprite = GetDynamicSprite(atlasType, name);
		return sprite ?? GetUnknownSprite(atlasType.ToString(), name);
	}

	public static Sprite GetGoldOrbSprite40x40()
	{
		return Manager.GetSpriteByName(GUI_CURRENCY_ICON_ATLAS, "ore_gold");
	}
}
