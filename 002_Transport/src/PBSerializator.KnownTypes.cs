/*
 * Builds a lookup table that gives each message type from the Transport.Messages namespaces a
 * fixed integer, for the PBSerializator class, which is a protobuf-net TypeModel. The static
 * constructor fills the knownTypes dictionary with 167 entries, numbered 0 through 166 in the
 * order they are written. The written order is therefore what sets each type's number. The runtime
 * fills the table before any instance is built or any static member is used, so other code in the
 * class can read it without setting it up first. The constructor only adds entries; it never
 * removes or rewrites one.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

// ReSharper disable InconsistentNaming
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
// ReSharper disable RedundantAttributeUsageProperty

namespace PBSerializator;
public sealed partial class PBSerializator : TypeModel
{
    /// <summary>
    /// Runs once, before the first instance is created or the first static member is read. The
    /// runtime serializes this call across threads, so other code sees the dictionary only when it
    /// is complete. If any Add below throws, the failure surfaces as a TypeInitializationException,
    /// and every later use of the class fails the same way for the life of the process.
    /// </summary>
    static PBSerializator()
    {
        // The capacity of 167 matches the number of Add calls below, whose keys run from 0 to 166.
        // The dictionary therefore never has to grow and rehash while it is being filled. Adding a
        // type without raising this number still works; the dictionary just resizes once it passes
        // its capacity. System.Type is written in full, like the global:: names below, so the name
        // cannot be taken by a like-named type in scope.
        knownTypes = new Dictionary<System.Type, int>(167);
        // Dictionary.Add throws ArgumentException if a key is already present, so each type may be
        // listed only once; a duplicate line makes the static constructor fail. The numbers are
        // not checked that way: two types given the same number are accepted silently, so keeping
        // values unique is up to whoever edits this list. The global:: prefix makes Transport
        // resolve from the root namespace, so a member or namespace named Transport inside
        // PBSerializator cannot capture it. Entries 0 to 24 are the Transport.Messages.Common
        // types, 25 in all.
        knownTypes.Add(typeof(global::Transport.Messages.Common.BooleanStringIntegerMessage), 0);
        knownTypes.Add(typeof(global::Transport.Messages.Common.BooleanStringMessage), 1);
        knownTypes.Add(typeof(global::Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage), 2);
        knownTypes.Add(typeof(global::Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage), 3);
        knownTypes.Add(typeof(global::Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem), 4);
        knownTypes.Add(typeof(global::Transport.Messages.Common.EmptyMessage), 5);
        knownTypes.Add(typeof(global::Transport.Messages.Common.IntegerStringMessage), 6);
        // List-shaped common types take 7 to 12. Each list type sits right after its element type,
        // for example ThreeIntMessage at 9 and ThreeIntMessageList at 10. The order runs by name,
        // not by that pairing.
        knownTypes.Add(typeof(global::Transport.Messages.Common.List.KeyListIntMessage), 7);
        knownTypes.Add(typeof(global::Transport.Messages.Common.List.ListIntMessage), 8);
        knownTypes.Add(typeof(global::Transport.Messages.Common.List.ThreeIntMessage), 9);
        knownTypes.Add(typeof(global::Transport.Messages.Common.List.ThreeIntMessageList), 10);
        knownTypes.Add(typeof(global::Transport.Messages.Common.List.TwoIntMessage), 11);
        knownTypes.Add(typeof(global::Transport.Messages.Common.List.TwoIntMessageList), 12);
        knownTypes.Add(typeof(global::Transport.Messages.Common.Single.OptionalIntMessage), 13);
        knownTypes.Add(typeof(global::Transport.Messages.Common.Single.SingleBoolMessage), 14);
        knownTypes.Add(typeof(global::Transport.Messages.Common.Single.SingleIntMessage), 15);
        knownTypes.Add(typeof(global::Transport.Messages.Common.Single.SingleLongMessage), 16);
        knownTypes.Add(typeof(global::Transport.Messages.Common.Single.SingleSignIntMessage), 17);
        knownTypes.Add(typeof(global::Transport.Messages.Common.TextMessage), 18);
        // User-related common types take 19 to 24. InventorySlotMessage at 24 comes from the
        // deeper User.Wear namespace and closes the Common block.
        knownTypes.Add(typeof(global::Transport.Messages.Common.User.UserCashMessage), 19);
        knownTypes.Add(typeof(global::Transport.Messages.Common.User.UserIndicatorsMessage), 20);
        knownTypes.Add(typeof(global::Transport.Messages.Common.User.UserMasteryMessage), 21);
        knownTypes.Add(typeof(global::Transport.Messages.Common.User.UserRowInfoMessage), 22);
        knownTypes.Add(typeof(global::Transport.Messages.Common.User.UserStatsMessage), 23);
        knownTypes.Add(typeof(global::Transport.Messages.Common.User.Wear.InventorySlotMessage), 24);
        // Request types take 25 to 52, 28 entries in all, grouped by sub-namespace: Authentication
        // 25 to 31, Chat 32 and 33, Combat 34 to 42, hints 43 and 44, Payments 45 to 47, quest
        // dialog 48, things 49 to 51 and user 52.
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Authentication.AttachSocialNetworkRequestMessage), 25);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Authentication.AuthorizationByInternalAccountRequestMessage), 26);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Authentication.ClientSocialAuthorizationRequestMessage), 27);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Authentication.CreateCharacterRequestMessage), 28);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Authentication.GetAccountCharactersRequestMessage), 29);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Authentication.LoginRequestMessage), 30);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Authentication.SocialAuthorizationStoreGamekeyMessage), 31);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Chat.ChatRequestMessage), 32);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Chat.ClanChatRequestMessage), 33);
        // The list is not strictly alphabetical: CastSpellTargetMessageItem gets 34, ahead of
        // CastSpellRequestMessage at 35. A type's number cannot be worked out from its name or
        // namespace, so look it up here.
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem), 34);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Combat.Actions.CastSpellRequestMessage), 35);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Combat.Actions.CombatMoveRequestMessage), 36);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Combat.Actions.CombatRequestMessage), 37);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Combat.Actions.BlocksMessage), 38);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Combat.Actions.KickMessage), 39);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Combat.Announces.ChaoticAnnounceRequestMessage), 40);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Combat.Buttons.GetActionEffectDescriptionRequestMessage), 41);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Combat.Buttons.UseQuickButtonRequestMessage), 42);
        // Requests.Common.Hints at 43 and Requests.Hints at 44 are separate namespaces. They are
        // keyed as two distinct types even though their names are alike.
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Common.Hints.ContextHintRequestMessage), 43);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Hints.DynamicHintRequestMessage), 44);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Payments.MobilePurchaseRequestMessage), 45);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Payments.MobileConsumePurchasesRequestMessage), 46);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Payments.PayByPaymentDialogRequestMessage), 47);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Quest.Dialog.QuestDialogRequestMessage), 48);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Things.Actions.ThingContextActionRequestMessage), 49);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Things.Thingtabs.GetTabContentRequestMessage), 50);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.Things.Thingtabs.GetThingsTabsByLocationRequestMessage), 51);
        knownTypes.Add(typeof(global::Transport.Messages.Requests.User.RepartitionRequestMessage), 52);
        // Response types take 53 to 166, 114 entries. Together with 25 common and 28 request types
        // that makes 167, the capacity given above. Inserting a line anywhere in the list shifts
        // by one the number of every type after it, if the sequence is kept contiguous. Appending
        // after 166 leaves every existing number as it is.
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessage), 53);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem), 54);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Chat.ChatResponseMessage), 55);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Chat.URLSubstituteMessage), 56);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Chat.GamersUpdateResponseMessage), 57);
        // Combat responses take 58 to 89, 32 entries. These include the States sub-namespace at 80
        // to 84 and Summon at 85 and 86. The plain Combat types resume at 87.
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.AnimationResponseMessage), 58);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.AnimationGroupMessage), 59);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.AnimationItemMessage), 60);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.Buttons.GetActionEffectDescriptionResponseMessage), 61);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.Buttons.RefreshSpellbookResponseMessage), 62);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.Buttons.RefreshSpellbookResponseItem), 63);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.Buttons.UpdateButtonsResponseMessage), 64);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.Buttons.UpdateButtonMessage), 65);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.Buttons.UseButtonResponseMessage), 66);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.BuyExpowerResponseMessage), 67);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.CombatInfoResponseMessage), 68);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.CombatResultResponseMessage), 69);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage), 70);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage), 71);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.IndicatorsResponseMessage), 72);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage), 73);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.NewRoundResponseMessage), 74);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.PlayersDescResponseMessage), 75);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.PlayerDescMessage), 76);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.RefreshRangeResponseMessage), 77);
        // Keys are not limited to names ending in Message. InventoryRange at 78, StateGroup at 81
        // and FightAnnounce at 99 go into the table the same way as any other type.
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.InventoryRange), 78);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.RefreshTimeUnitsResponseMessage), 79);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.States.StateGroupsOnUserResponseMessage), 80);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.States.StateGroup), 81);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseMessage), 82);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem), 83);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseSource), 84);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.Summon.MercenaryListResponceMessage), 85);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.Summon.NewMercenaryInvitationResponseMessage), 86);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.SummonCreatureResponseMessage), 87);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.TeleportResponseMessage), 88);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Combat.WearResponseMessage), 89);
        // GUI responses take 90 to 95: daily tasks at 90 to 93, then the logon chest types at 94
        // and 95.
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Gui.Dailytasks.DailyTaskListResponseMessage), 90);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Gui.Dailytasks.DailyTasksProgressResponseMessage), 91);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Gui.Dailytasks.DailyTaskMessage), 92);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Gui.Dailytasks.ThingRewardMessage), 93);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Gui.Logon.Chests.GetDailyRewardResponseMessage), 94);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Gui.Logon.Chests.LogonContinuosDayResponseMessage), 95);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage), 96);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Hints.DynamicHintListResponseMessage), 97);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Hints.DynamicHintResponseMessage), 98);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Locations.Arena.FightAnnounce), 99);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Locations.LocationResponseMessage), 100);
        // Newmap responses take 101 to 105. Transition comes first at 101, and RaceInfo, with no
        // Message suffix, closes the group at 105.
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Newmap.Transition), 101);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Newmap.BeginMoveResponseMessage), 102);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage), 103);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Newmap.ScoutingResponseMessage), 104);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Newmap.RaceInfo), 105);
        // Payment responses take 106 to 112. This includes the Playmarket sub-namespace at 110 and
        // 111, which sits between the dialog types and QuickPaymentNotificationResponseMessage at
        // 112.
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Payments.InsufficientCashResponseMessage), 106);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Payments.PaymentDialogMessage), 107);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage), 108);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Payments.PaymentDialogsResponseMessage), 109);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage), 110);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Payments.Playmarket.ConsumePurchasesResponseMessage), 111);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage), 112);
        // Quest responses take 113 to 120: dialog at 113 and 114, faces at 115 to 118, then
        // NpcInfoResponseMessage at 119 and the reward type at 120.
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage), 113);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Quest.Dialog.QuestForward), 114);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage), 115);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage), 116);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Quest.Faces.NpcFacesResponseMessage), 117);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Quest.Faces.NpcFaceMessage), 118);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Quest.NpcInfoResponseMessage), 119);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Quest.Reward.QuestRewardResponseMessage), 120);
        // System responses take 121 and 122, between the quest and things blocks.
        knownTypes.Add(typeof(global::Transport.Messages.Responses.System.ShowMessageBoxMessage), 121);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.System.SystemPriceResponseMessage), 122);
        // Things responses take 123 to 145, 23 entries: actions 123 to 125, market 126 to 128,
        // shop 129 to 135, thing info 136 to 141 and thing tabs 142 to 145.
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Actions.ThingContextActionResponseMessage), 123);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Actions.ChangesInSlotsMessage), 124);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Actions.ChangesInTabMessage), 125);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Market.MarketPriceRestrictionMessage), 126);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseMessage), 127);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage), 128);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Shop.BlacksmithContentResponseMessage), 129);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage), 130);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage), 131);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseMessage), 132);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem), 133);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Shop.ShopTabContentResponseMessage), 134);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Shop.ShopItemMessage), 135);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextInventoryThingHintResponseMessage), 136);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextThingHintResponseMessage), 137);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage), 138);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage), 139);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage), 140);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage), 141);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Thingtabs.ThingTabInventoryResponseMessage), 142);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage), 143);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Thingtabs.InventoryItemMessage), 144);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.Things.Thingtabs.ThingTypeTabsResponseMessage), 145);
        // User responses take 146 to 166, 21 entries. Enchantments, info, inventory and
        // professions come first, at 147 to 158. The types directly under Responses.User follow
        // from 159 to the end.
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.ChangeVipResponseMessage), 146);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintByGroupResponseMessage), 147);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem), 148);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintAction), 149);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.Enchantments.EnchantmentData), 150);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.Enchantments.RefreshEnchantmentsPanelResponseMessage), 151);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage), 152);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessage), 153);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem), 154);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage), 155);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessage), 156);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem), 157);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage), 158);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.SpellbookResponseMessage), 159);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.SpellbookResponseItemMessage), 160);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.UpdateUserIndicatorsResponseMessage), 161);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.UserAvailableMasteryResponseMessage), 162);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.UserInfoResponceMessage), 163);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage), 164);
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.UserPanelResponceMessage), 165);
        // This is the last entry. 166 is the highest number, giving 167 entries, which is why the
        // capacity above is 167. A type appended after this line would take 167 and push the count
        // one past that capacity.
        knownTypes.Add(typeof(global::Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage), 166);
    }
}
