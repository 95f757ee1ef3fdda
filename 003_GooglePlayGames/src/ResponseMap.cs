/*
 * Maps a numeric response id to the CLR type of the message that carries it, so a caller holding
 * an id can pick the type to read the payload as. The single static method, GetTypeById, builds
 * the table on its first call and keeps it in a static field for every later call. Many ids share
 * one type: BooleanStringMessage is listed for 0x0002, 0x0144, 0x00E7 and others, and
 * TwoIntMessageList serves both 0x0176 and 0x01B2. An id with no entry yields null rather than an
 * exception, so callers must check the result before using it.
 */
using System;
using System.Collections.Generic;
using Transport.Messages.Common;
using Transport.Messages.Common.List;
using Transport.Messages.Common.Single;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Authentication;
using Transport.Messages.Responses.Chat;
using Transport.Messages.Responses.Combat;
using Transport.Messages.Responses.Combat.Buttons;
using Transport.Messages.Responses.Combat.States;
using Transport.Messages.Responses.Combat.Summon;
using Transport.Messages.Responses.Gui.Dailytasks;
using Transport.Messages.Responses.Gui.Logon.Chests;
using Transport.Messages.Responses.Hints;
using Transport.Messages.Responses.Locations;
using Transport.Messages.Responses.Locations.Arena;
using Transport.Messages.Responses.Newmap;
using Transport.Messages.Responses.Payments;
using Transport.Messages.Responses.Payments.Playmarket;
using Transport.Messages.Responses.Quest;
using Transport.Messages.Responses.Quest.Dialog;
using Transport.Messages.Responses.Quest.Faces;
using Transport.Messages.Responses.Quest.Reward;
using Transport.Messages.Responses.Things.Actions;
using Transport.Messages.Responses.Things.Market;
using Transport.Messages.Responses.Things.Shop;
using Transport.Messages.Responses.Things.Thinginfo.Contextinfo;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;
using Transport.Messages.Responses.Things.Thingtabs;
using Transport.Messages.Responses.System;
using Transport.Messages.Responses.User;
using Transport.Messages.Responses.User.Enchantments;
using Transport.Messages.Responses.User.Inventory;
using Transport.Messages.Responses.User.Professions;


/// <summary>
/// Has only static members and no instance state, so creating an instance offers nothing beyond
/// what GetTypeById already gives.
/// </summary>
public class ResponseMap
{
    /// <summary>
    /// Stays null until the first GetTypeById call fills it. After that, the same dictionary is
    /// reused and is never replaced or changed here.
    /// </summary>
    private static Dictionary<short, Type> _map;

    /// <summary>
    /// Looks up id in the table, building the table first if needed. For example,
    /// GetTypeById(0x0024) returns typeof(WearResponseMessage). GetTypeById(0x0161) returns
    /// typeof(IndicatorsResponseMessage), just as 0x0160 does. GetTypeById(0x0001) returns null
    /// because no entry has that key.
    /// </summary>
    public static Type GetTypeById(short id)
    {
        // This null check makes the table lazy: the first call pays for building it, and later
        // calls go straight to the lookup.
        if (_map == null)
        {
            // The collection initializer calls Add for each pair, so a key listed twice would
            // throw ArgumentException here. The assignment to _map would then never happen, the
            // field would stay null, and every later call would try to rebuild and throw again.
            // When adding an entry, check that its id is not already present. The int hex literals
            // all lie within short range and convert to short implicitly; a literal above 0x7FFF
            // would not compile as a key. Letter case does not matter, so 0x006d and 0x006D are
            // the same key.
            _map = new Dictionary<short, Type>
            {
                //0x0002
				{0x0002, typeof (BooleanStringMessage)},
				//0x0006
				{0x0006, typeof (UserInfoResponceMessage)},
				//0x0007
				{0x0007, typeof (LocationResponseMessage)},
				//0x0011
				{0x0011, typeof (FightAnnounce)},
				//0x0004
				{0x0004, typeof (ChatResponseMessage)},
				//0x0017
				{0x0017, typeof (PlayersDescResponseMessage)},
				//0x0018
				{0x0018, typeof (NewRoundResponseMessage)},
				//0x0198
                {0x0198, typeof (StateGroupsOnUserResponseMessage)},
				//0x0197
                {0x0197, typeof (ListIntMessage)},
                //0x0024
                {0x0024, typeof (WearResponseMessage)},
				//0x001A 
				{0x001A, typeof (ConfirmMoveResponseMessage)},
				//0x0160
                { 0x0160, typeof (IndicatorsResponseMessage)},
				//0x0161
                { 0x0161, typeof (IndicatorsResponseMessage)},
				//0x001D
                {0x001D, typeof (AnimationResponseMessage)},
				//0x0142
				{0x0142, typeof (SingleLongMessage)},
				//0x013A
				{0x013A, typeof (UpdateButtonsResponseMessage)},
				//0x013B
				{0x013B, typeof (UpdateButtonsResponseMessage)},
				//0x015B
				{0x015B, typeof (UpdateButtonsResponseMessage)},
				//0x0033
				{0x0033, typeof (SpellbookResponseMessage)  },
				//0x013C
				{0x013C, typeof (RefreshSpellbookResponseMessage)},
				//0x008B
				{0x008B, typeof (UseButtonResponseMessage)},
				//0x0166
				{0x0166, typeof (Transport.Messages.Common.Single.SingleBoolMessage)},
				//0x0150
				{0x0150, typeof (RefreshTimeUnitsResponseMessage)},
				//0x013E
				{0x013E, typeof (BuyExpowerResponseMessage)},
				//0x0010
				{0x0010, typeof (Transport.Messages.Common.TextMessage)},
				//0x0199
				{0x0199, typeof(GetActionEffectDescriptionResponseMessage)},
                //0x017C
				{0x017C, typeof (ThingTabInventoryResponseMessage)},
                //0x0167
				{0x0167, typeof (ThingTypeTabsResponseMessage)},
				//0x0049
				{0x0049, typeof (TeleportResponseMessage)},
				//0x00A3
				{0x00A3, typeof (SummonCreatureResponseMessage)},
				//0x0151
				{0x0151, typeof (SystemPriceResponseMessage)},
				//0x006D
				{0x006d, typeof (UserEnchantmentsResponseMessage)},
				//0x0144
				{0x0144, typeof (BooleanStringMessage)},
				//0x0146
				{0x0146, typeof (EmptyMessage)},
				//0x00FF
				{0x00FF, typeof (AvailableCharactersResponseMessage)},
				//0x019B
				{0x019b, typeof (ShowMessageBoxMessage)},
				//0x019A
				{0x019a, typeof (Transport.Messages.Common.Single.SingleBoolMessage)},
				//0x019E
				{0x019e, typeof (EmptyMessage)},
				//0x019C
				{0x019c, typeof (InventoryWearResponseMessage)},
				//0x019D
				{0x019d, typeof (Transport.Messages.Common.TextMessage)},
				{0x015F, typeof (CombatResultResponseMessage)},
				//0x0181
				{0x0181, typeof(GeneralThingInfoMessage)},
				//0x0184
				{0x0184, typeof(GeneralPrescriptionInfoMessage)},
				//0x0183
				{0x0183, typeof(ContextInventoryThingHintResponseMessage)},
				{0x013D, typeof (RefreshRangeResponseMessage)},
				//0x0005
				{0x0005, typeof (GamersUpdateResponseMessage)},
				//0x00A1
				{0x00A1, typeof (CombatInfoResponseMessage)},
				//0x01A0
				{0x01a0, typeof (ThingContextActionResponseMessage)},
				//0x00E7
				{0x00E7, typeof (BooleanStringMessage)},
				//0x00A5
				{0x00A5, typeof (MercenaryListResponceMessage)},
				//0x00A9
				{0x00A9, typeof (SingleIntMessage)},
				//0x019F
				{0x019f, typeof (EmptyMessage)},
				//0x00A7
				{0x00A7, typeof (BooleanStringMessage)},
				//0x0145
				{0x0145, typeof (NewMercenaryInvitationResponseMessage)},
				//0x0165
				{0x0165, typeof (ChangeVipResponseMessage)},
				//0x016E
				{0x016e, typeof (UserPanelResponceMessage)},
				//0x016C
				{0x016c, typeof (NpcFacesResponseMessage)},
				//0x016D
				{0x016d, typeof (NpcFaceDetailResponseMessage)},
				//0x0182
				{0x0182, typeof (ContextThingHintResponseMessage)},
				//0x012D
				{0x012d, typeof (TwoIntMessage)},
				//0x017A
				{0x017a, typeof (ShopTabContentResponseMessage)},
				//0x00F5
				{0x00F5, typeof (QuestDialogResponseMessage)},
				//0x016A
				{0x016a, typeof (NpcInfoResponseMessage)},
				//0x0168
				{0x0168, typeof (BlacksmithContentResponseMessage)},
				//0x0169
				{0x0169, typeof (BooleanStringMessage)},
				//0x01A3
				{0x01a3, typeof (DynamicHintResponseMessage)},
				//0x01A4
				{0x01a4, typeof (IntegerStringMessage)},
				//0x0101
				{0x0101, typeof (BooleanStringIntegerMessage)},
				//0x01A5
				{0x01a5, typeof (UpdateUserIndicatorsResponseMessage)},
				//0x0132
				{0x0132, typeof (EmptyMessage)},
				//0x014D
				{0x014d, typeof (UserLevelUpGetDialogResponseMessage)},
				//0x014F
				{0x014F, typeof (BooleanStringMessage)},
				//0x0038
				{0x0038, typeof (ShopMagicContentResponseMessage)},
				//0x01A6
				{0x01a6, typeof (ContextQuickButtonHintResponseMessage)},
				//0x0044
				{0x0044, typeof (BooleanStringMessage)},
				//0x0162
				{0x0162, typeof (UserStatsMessage)},
				//0x000B
				{0x000b, typeof (UserAvailableMasteryResponseMessage)},
				//0x01A7
				{0x01a7, typeof (DynamicHintListResponseMessage)},
				//0x004D
				{0x004d, typeof (BooleanStringMessage)},
				//0x0147
				{0x0147, typeof (BooleanStringMessage)},
				//0x01AC
				{0x01ac, typeof (GlobalPositionResponseMessage)},
				//0x01AB
				{0x01ab, typeof (BeginMoveResponseMessage)},
				//0x01A8
				{0x01a8, typeof (ConsumePurchaseResponseMessage)},
				//0x01A9
				{0x01a9, typeof (ConsumePurchasesResponseMessage)},
				//0x01AA
				{0x01aa, typeof (PaymentDialogsResponseMessage)},
				//0x01AD
				{0x01ad, typeof (InsufficientCashResponseMessage)},
				//0x0158
				{0x0158, typeof (QuickPaymentNotificationResponseMessage)},
				//0x01AE
				{0x01AE, typeof (ScoutingResponseMessage)},
				//0x0178
				{0x0178, typeof (RefreshEnchantmentsPanelResponseMessage)},
				//0x01AF
				{0x01AF, typeof (QuestRewardResponseMessage)},
				//0x0179
				{0x0179, typeof (EnchantmentHintByGroupResponseMessage)},
				//0x01B0
				{0x01B0, typeof (UserSpellbookDodgesListResponseMessage)},
				//0x0175
				{0x0175, typeof (SingleIntMessage)},
				//0x0176
				{0x0176, typeof (TwoIntMessageList)},
				//0x01B2
				{0x01B2, typeof (TwoIntMessageList)},
				//0x013F
				{0x013F, typeof (BooleanStringMessage)},
				//0x01B5
				{0x01b5, typeof (Transport.Messages.Common.TextMessage)},
				//0x01B6
				{0x01B6, typeof (SingleIntMessage)},
				//0x01B7
				{0x01B7, typeof (BooleanStringIntegerMessage)},
				//0x01B8
				{0x01B8, typeof (UserProfessionListResponseMessage)},
				//0x01B9
				{0x01B9, typeof (UserStudyProfessionResponseMessage)},
				//0x01BA
				{0x01ba, typeof (CraftResultDialogResponseMessage)},
				//0x0066
				{0x0066, typeof (ShopTabContentResponseMessage)},
				//0x00DF
				{0x00DF, typeof (ProposalsResponceResponseMessage)},
				//0x0180
				{0x0180, typeof (MarketPriceRestrictionMessage)},
				//0x01BB
				{0x01BB, typeof (BooleanStringMessage)},
				//0x01BC
				{0x01BC, typeof (GetDailyRewardResponseMessage)},
				//0x01BD
				{0x01BD, typeof (DailyTaskListResponseMessage)},
				//0x01BE
				{0x01BE, typeof (DailyTaskMessage)},
				//0x01BF
				{0x01BF, typeof (DailyTasksProgressResponseMessage)},
				//0x01C0
				{0x01C0, typeof (TwoIntMessage)},
				//0x01C1
				{0x01C1, typeof (SingleIntMessage)},
				//0x01C2
				{0x01C2, typeof (BooleanStringIntegerMessage)},
				//0x0143
				{0x0143, typeof (SingleLongMessage)},
				//0x0157
				{0x0157, typeof (BooleanStringMessage)},
				//0x017D
				{0x017D, typeof (ShopTabContentResponseMessage)}
            };
        }
        // Receives the matched type when TryGetValue finds the key.
        Type type;
        // TryGetValue does a single lookup and avoids the KeyNotFoundException that the indexer
        // would throw for an unknown id. The conditional then turns a miss into null.
        return _map.TryGetValue(id, out type) ? type : null;
    }
}
