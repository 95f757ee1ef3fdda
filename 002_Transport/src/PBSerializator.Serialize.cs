/*
 * Routes a protobuf-net write request to a type-specific writer, chosen by an integer key. The
 * overridden Serialize receives a key, the object to encode and a ProtoWriter. A switch maps each
 * key from 0 to 166 to one concrete message type, casts the object to that type, and passes it
 * with the same writer to the Write overload for that type. The keys fall into three contiguous
 * bands by namespace: common building blocks at 0–24, requests at 25–52 and responses at 53–166.
 * No state is kept between calls, so the only coupling is that the key must describe the runtime
 * type of the value.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using Transport.Messages.Common.Descriptions.Dialogs;
using Transport.Messages.Common.Descriptions.Effects;
using Transport.Messages.Common.List;
using Transport.Messages.Common.Single;
using Transport.Messages.Common.User;
using Transport.Messages.Common.User.Wear;
using Transport.Messages.Requests.Authentication;
using Transport.Messages.Requests.Chat;
using Transport.Messages.Requests.Combat.Actions;
using Transport.Messages.Requests.Combat.Announces;
using Transport.Messages.Requests.Combat.Buttons;
using Transport.Messages.Requests.Common.Hints;
using Transport.Messages.Requests.Hints;
using Transport.Messages.Requests.Payments;
using Transport.Messages.Requests.Quest.Dialog;
using Transport.Messages.Requests.Things.Actions;
using Transport.Messages.Requests.Things.Thingtabs;
using Transport.Messages.Requests.User;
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
using Transport.Messages.Responses.Quest.Dialog;
using Transport.Messages.Responses.Quest.Faces;
using Transport.Messages.Responses.Quest.Reward;
using Transport.Messages.Responses.System;
using Transport.Messages.Responses.Things.Actions;
using Transport.Messages.Responses.Things.Market;
using Transport.Messages.Responses.Things.Shop;
using Transport.Messages.Responses.Things.Thinginfo;
using Transport.Messages.Responses.Things.Thinginfo.Contextinfo;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;
using Transport.Messages.Responses.Things.Thingtabs;
using Transport.Messages.Responses.User;
using Transport.Messages.Responses.User.Enchantments;
using Transport.Messages.Responses.User.Info;
using Transport.Messages.Responses.User.Inventory;
using Transport.Messages.Responses.User.Professions;
using Transport.Messages.Common;

namespace PBSerializator;
public sealed partial class PBSerializator : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Overrides TypeModel's hook for writing one object. The method encodes nothing itself; all
    /// output comes from the overload it selects, which writes into dest. The key and the value
    /// must name the same type. For example, key 18 with a TextMessage reaches the TextMessage
    /// overload. Key 18 with any other type fails at the cast with InvalidCastException, before
    /// that overload is called.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoWriter dest)
    {
        
        // The switch has no default branch. A key outside 0–166 matches no case, and the method
        // returns without writing anything or raising an error, so a wrong key shows up as missing
        // output rather than an exception. Each case ends in break because C# forbids falling
        // through into the next label; dropping one makes the code fail to compile.
        switch (key)
        {
          // Keys 0–24 cover types from Transport.Messages.Common and its sub-namespaces: boolean,
          // string and integer combinations, descriptions, integer lists, single-value wrappers,
          // text and user data blocks.
          case 0:
          // The explicit cast is where a mismatch between key and object surfaces. The chosen
          // Write overload only ever receives a value that has already been cast to
          // BooleanStringIntegerMessage.
          Write((Transport.Messages.Common.BooleanStringIntegerMessage) value, dest);
        break;
      case 1:
          Write((Transport.Messages.Common.BooleanStringMessage) value, dest);
        break;
      case 2:
          Write((Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage) value, dest);
        break;
      case 3:
          Write((Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage) value, dest);
        break;
      case 4:
          Write((Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem) value, dest);
        break;
      case 5:
          // EmptyMessage still has its own key and case, so an object of that type goes through
          // its overload like any other. Without this case, such an object sent with key 5 would
          // produce no output.
          Write((Transport.Messages.Common.EmptyMessage) value, dest);
        break;
      case 6:
          Write((Transport.Messages.Common.IntegerStringMessage) value, dest);
        break;
      // Keys 7–12 are the list family. KeyListIntMessage and ListIntMessage come first. Each
      // three- or two-integer message then sits just before the matching List type:
      // ThreeIntMessage at 9 with ThreeIntMessageList at 10, and TwoIntMessage at 11 with
      // TwoIntMessageList at 12.
      case 7:
          Write((Transport.Messages.Common.List.KeyListIntMessage) value, dest);
        break;
      case 8:
          Write((Transport.Messages.Common.List.ListIntMessage) value, dest);
        break;
      case 9:
          Write((Transport.Messages.Common.List.ThreeIntMessage) value, dest);
        break;
      case 10:
          Write((Transport.Messages.Common.List.ThreeIntMessageList) value, dest);
        break;
      case 11:
          Write((Transport.Messages.Common.List.TwoIntMessage) value, dest);
        break;
      case 12:
          Write((Transport.Messages.Common.List.TwoIntMessageList) value, dest);
        break;
      // Keys 13–17 hold single-value wrappers for an optional int, a bool, an int, a long and a
      // signed int. Each is a distinct type, so a value must be wrapped in exactly the class its
      // key names; for instance, a SingleLongMessage is accepted only with key 16, never with 15.
      case 13:
          Write((Transport.Messages.Common.Single.OptionalIntMessage) value, dest);
        break;
      case 14:
          Write((Transport.Messages.Common.Single.SingleBoolMessage) value, dest);
        break;
      case 15:
          Write((Transport.Messages.Common.Single.SingleIntMessage) value, dest);
        break;
      case 16:
          Write((Transport.Messages.Common.Single.SingleLongMessage) value, dest);
        break;
      case 17:
          Write((Transport.Messages.Common.Single.SingleSignIntMessage) value, dest);
        break;
      case 18:
          Write((Transport.Messages.Common.TextMessage) value, dest);
        break;
      case 19:
          Write((Transport.Messages.Common.User.UserCashMessage) value, dest);
        break;
      case 20:
          Write((Transport.Messages.Common.User.UserIndicatorsMessage) value, dest);
        break;
      case 21:
          Write((Transport.Messages.Common.User.UserMasteryMessage) value, dest);
        break;
      case 22:
          Write((Transport.Messages.Common.User.UserRowInfoMessage) value, dest);
        break;
      case 23:
          Write((Transport.Messages.Common.User.UserStatsMessage) value, dest);
        break;
      // InventorySlotMessage closes the Common band at 24. Every number is an explicit constant:
      // giving a case a new number changes which key must accompany that type, and two cases
      // sharing a number would not compile.
      case 24:
          Write((Transport.Messages.Common.User.Wear.InventorySlotMessage) value, dest);
        break;
      // Keys 25–52 cover request types, grouped by namespace: authentication at 25–31, chat at
      // 32–33, combat at 34–42, hints at 43–44, payments at 45–47, quest dialog at 48, things at
      // 49–51 and user at 52.
      case 25:
          Write((Transport.Messages.Requests.Authentication.AttachSocialNetworkRequestMessage) value, dest);
        break;
      case 26:
          Write((Transport.Messages.Requests.Authentication.AuthorizationByInternalAccountRequestMessage) value, dest);
        break;
      case 27:
          Write((Transport.Messages.Requests.Authentication.ClientSocialAuthorizationRequestMessage) value, dest);
        break;
      case 28:
          Write((Transport.Messages.Requests.Authentication.CreateCharacterRequestMessage) value, dest);
        break;
      case 29:
          Write((Transport.Messages.Requests.Authentication.GetAccountCharactersRequestMessage) value, dest);
        break;
      case 30:
          Write((Transport.Messages.Requests.Authentication.LoginRequestMessage) value, dest);
        break;
      case 31:
          Write((Transport.Messages.Requests.Authentication.SocialAuthorizationStoreGamekeyMessage) value, dest);
        break;
      case 32:
          Write((Transport.Messages.Requests.Chat.ChatRequestMessage) value, dest);
        break;
      case 33:
          Write((Transport.Messages.Requests.Chat.ClanChatRequestMessage) value, dest);
        break;
      // CastSpellTargetMessageItem takes key 34 and CastSpellRequestMessage takes 35. Within a
      // group the numbering does not follow the alphabetical order of type names, so look a key up
      // in the cases rather than predicting it from a name.
      case 34:
          Write((Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem) value, dest);
        break;
      case 35:
          Write((Transport.Messages.Requests.Combat.Actions.CastSpellRequestMessage) value, dest);
        break;
      case 36:
          Write((Transport.Messages.Requests.Combat.Actions.CombatMoveRequestMessage) value, dest);
        break;
      case 37:
          Write((Transport.Messages.Requests.Combat.Actions.CombatRequestMessage) value, dest);
        break;
      case 38:
          Write((Transport.Messages.Requests.Combat.Actions.BlocksMessage) value, dest);
        break;
      case 39:
          Write((Transport.Messages.Requests.Combat.Actions.KickMessage) value, dest);
        break;
      case 40:
          Write((Transport.Messages.Requests.Combat.Announces.ChaoticAnnounceRequestMessage) value, dest);
        break;
      case 41:
          Write((Transport.Messages.Requests.Combat.Buttons.GetActionEffectDescriptionRequestMessage) value, dest);
        break;
      case 42:
          Write((Transport.Messages.Requests.Combat.Buttons.UseQuickButtonRequestMessage) value, dest);
        break;
      case 43:
          Write((Transport.Messages.Requests.Common.Hints.ContextHintRequestMessage) value, dest);
        break;
      case 44:
          Write((Transport.Messages.Requests.Hints.DynamicHintRequestMessage) value, dest);
        break;
      case 45:
          Write((Transport.Messages.Requests.Payments.MobilePurchaseRequestMessage) value, dest);
        break;
      case 46:
          Write((Transport.Messages.Requests.Payments.MobileConsumePurchasesRequestMessage) value, dest);
        break;
      case 47:
          Write((Transport.Messages.Requests.Payments.PayByPaymentDialogRequestMessage) value, dest);
        break;
      case 48:
          Write((Transport.Messages.Requests.Quest.Dialog.QuestDialogRequestMessage) value, dest);
        break;
      case 49:
          Write((Transport.Messages.Requests.Things.Actions.ThingContextActionRequestMessage) value, dest);
        break;
      case 50:
          Write((Transport.Messages.Requests.Things.Thingtabs.GetTabContentRequestMessage) value, dest);
        break;
      case 51:
          Write((Transport.Messages.Requests.Things.Thingtabs.GetThingsTabsByLocationRequestMessage) value, dest);
        break;
      case 52:
          Write((Transport.Messages.Requests.User.RepartitionRequestMessage) value, dest);
        break;
      // Keys 53–166 are the response band, the largest of the three. Related types often sit on
      // consecutive keys, for example AvailableCharactersResponseMessage at 53 and
      // AvailableCharactersResponseMessageItem at 54. Each still has its own case and can be
      // written on its own.
      case 53:
          Write((Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessage) value, dest);
        break;
      case 54:
          Write((Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem) value, dest);
        break;
      case 55:
          Write((Transport.Messages.Responses.Chat.ChatResponseMessage) value, dest);
        break;
      case 56:
          Write((Transport.Messages.Responses.Chat.URLSubstituteMessage) value, dest);
        break;
      case 57:
          Write((Transport.Messages.Responses.Chat.GamersUpdateResponseMessage) value, dest);
        break;
      // Combat responses span 58–89, and the Buttons (61–66), States (80–84) and Summon (85–86)
      // sub-namespaces are interleaved with the plain Combat types. Plain Combat keys fall at
      // 58–60, 67–79 and 87–89, so that namespace is not one contiguous range.
      case 58:
          Write((Transport.Messages.Responses.Combat.AnimationResponseMessage) value, dest);
        break;
      case 59:
          Write((Transport.Messages.Responses.Combat.AnimationGroupMessage) value, dest);
        break;
      case 60:
          Write((Transport.Messages.Responses.Combat.AnimationItemMessage) value, dest);
        break;
      case 61:
          Write((Transport.Messages.Responses.Combat.Buttons.GetActionEffectDescriptionResponseMessage) value, dest);
        break;
      case 62:
          Write((Transport.Messages.Responses.Combat.Buttons.RefreshSpellbookResponseMessage) value, dest);
        break;
      case 63:
          Write((Transport.Messages.Responses.Combat.Buttons.RefreshSpellbookResponseItem) value, dest);
        break;
      case 64:
          Write((Transport.Messages.Responses.Combat.Buttons.UpdateButtonsResponseMessage) value, dest);
        break;
      case 65:
          Write((Transport.Messages.Responses.Combat.Buttons.UpdateButtonMessage) value, dest);
        break;
      case 66:
          Write((Transport.Messages.Responses.Combat.Buttons.UseButtonResponseMessage) value, dest);
        break;
      case 67:
          Write((Transport.Messages.Responses.Combat.BuyExpowerResponseMessage) value, dest);
        break;
      case 68:
          Write((Transport.Messages.Responses.Combat.CombatInfoResponseMessage) value, dest);
        break;
      case 69:
          Write((Transport.Messages.Responses.Combat.CombatResultResponseMessage) value, dest);
        break;
      case 70:
          Write((Transport.Messages.Responses.Combat.CombatParticipantResultMessage) value, dest);
        break;
      case 71:
          Write((Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage) value, dest);
        break;
      case 72:
          Write((Transport.Messages.Responses.Combat.IndicatorsResponseMessage) value, dest);
        break;
      case 73:
          Write((Transport.Messages.Responses.Combat.CharacterIndicatorsMessage) value, dest);
        break;
      case 74:
          Write((Transport.Messages.Responses.Combat.NewRoundResponseMessage) value, dest);
        break;
      case 75:
          Write((Transport.Messages.Responses.Combat.PlayersDescResponseMessage) value, dest);
        break;
      case 76:
          Write((Transport.Messages.Responses.Combat.PlayerDescMessage) value, dest);
        break;
      case 77:
          Write((Transport.Messages.Responses.Combat.RefreshRangeResponseMessage) value, dest);
        break;
      // InventoryRange, like StateGroup, FightAnnounce, Transition, RaceInfo and QuestForward
      // further on, lacks the Message suffix. It is dispatched exactly like the others, because
      // the switch relies only on the key and the cast, not on naming.
      case 78:
          Write((Transport.Messages.Responses.Combat.InventoryRange) value, dest);
        break;
      case 79:
          Write((Transport.Messages.Responses.Combat.RefreshTimeUnitsResponseMessage) value, dest);
        break;
      case 80:
          Write((Transport.Messages.Responses.Combat.States.StateGroupsOnUserResponseMessage) value, dest);
        break;
      case 81:
          Write((Transport.Messages.Responses.Combat.States.StateGroup) value, dest);
        break;
      case 82:
          Write((Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseMessage) value, dest);
        break;
      case 83:
          Write((Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem) value, dest);
        break;
      case 84:
          Write((Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseSource) value, dest);
        break;
      case 85:
          Write((Transport.Messages.Responses.Combat.Summon.MercenaryListResponceMessage) value, dest);
        break;
      case 86:
          Write((Transport.Messages.Responses.Combat.Summon.NewMercenaryInvitationResponseMessage) value, dest);
        break;
      case 87:
          Write((Transport.Messages.Responses.Combat.SummonCreatureResponseMessage) value, dest);
        break;
      case 88:
          Write((Transport.Messages.Responses.Combat.TeleportResponseMessage) value, dest);
        break;
      case 89:
          Write((Transport.Messages.Responses.Combat.WearResponseMessage) value, dest);
        break;
      // Keys 90–95 are GUI responses: daily-task types at 90–93 and logon chest types at 94–95.
      case 90:
          Write((Transport.Messages.Responses.Gui.Dailytasks.DailyTaskListResponseMessage) value, dest);
        break;
      case 91:
          Write((Transport.Messages.Responses.Gui.Dailytasks.DailyTasksProgressResponseMessage) value, dest);
        break;
      case 92:
          Write((Transport.Messages.Responses.Gui.Dailytasks.DailyTaskMessage) value, dest);
        break;
      case 93:
          Write((Transport.Messages.Responses.Gui.Dailytasks.ThingRewardMessage) value, dest);
        break;
      case 94:
          Write((Transport.Messages.Responses.Gui.Logon.Chests.GetDailyRewardResponseMessage) value, dest);
        break;
      case 95:
          Write((Transport.Messages.Responses.Gui.Logon.Chests.LogonContinuosDayResponseMessage) value, dest);
        break;
      case 96:
          Write((Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage) value, dest);
        break;
      case 97:
          Write((Transport.Messages.Responses.Hints.DynamicHintListResponseMessage) value, dest);
        break;
      case 98:
          Write((Transport.Messages.Responses.Hints.DynamicHintResponseMessage) value, dest);
        break;
      // FightAnnounce, from Locations.Arena, takes key 99, ahead of LocationResponseMessage at
      // 100. This is another place where a sub-namespace comes before its parent namespace in the
      // numbering.
      case 99:
          Write((Transport.Messages.Responses.Locations.Arena.FightAnnounce) value, dest);
        break;
      case 100:
          Write((Transport.Messages.Responses.Locations.LocationResponseMessage) value, dest);
        break;
      // Keys 101–105 belong to Newmap; Transition at 101 and RaceInfo at 105 bracket the three
      // response messages between them.
      case 101:
          Write((Transport.Messages.Responses.Newmap.Transition) value, dest);
        break;
      case 102:
          Write((Transport.Messages.Responses.Newmap.BeginMoveResponseMessage) value, dest);
        break;
      case 103:
          Write((Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage) value, dest);
        break;
      case 104:
          Write((Transport.Messages.Responses.Newmap.ScoutingResponseMessage) value, dest);
        break;
      case 105:
          Write((Transport.Messages.Responses.Newmap.RaceInfo) value, dest);
        break;
      // Payment responses span 106–112. The Playmarket sub-namespace sits at 110–111, between
      // PaymentDialogsResponseMessage and QuickPaymentNotificationResponseMessage.
      case 106:
          Write((Transport.Messages.Responses.Payments.InsufficientCashResponseMessage) value, dest);
        break;
      case 107:
          Write((Transport.Messages.Responses.Payments.PaymentDialogMessage) value, dest);
        break;
      case 108:
          Write((Transport.Messages.Responses.Payments.PaymentDialogButtonMessage) value, dest);
        break;
      case 109:
          Write((Transport.Messages.Responses.Payments.PaymentDialogsResponseMessage) value, dest);
        break;
      case 110:
          Write((Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage) value, dest);
        break;
      case 111:
          Write((Transport.Messages.Responses.Payments.Playmarket.ConsumePurchasesResponseMessage) value, dest);
        break;
      case 112:
          Write((Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage) value, dest);
        break;
      // Quest responses run 113–120: dialog at 113–114, faces at 115–118, NpcInfoResponseMessage
      // at 119 and reward at 120.
      case 113:
          Write((Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage) value, dest);
        break;
      case 114:
          Write((Transport.Messages.Responses.Quest.Dialog.QuestForward) value, dest);
        break;
      case 115:
          Write((Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage) value, dest);
        break;
      case 116:
          Write((Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage) value, dest);
        break;
      case 117:
          Write((Transport.Messages.Responses.Quest.Faces.NpcFacesResponseMessage) value, dest);
        break;
      case 118:
          Write((Transport.Messages.Responses.Quest.Faces.NpcFaceMessage) value, dest);
        break;
      case 119:
          Write((Transport.Messages.Responses.Quest.NpcInfoResponseMessage) value, dest);
        break;
      case 120:
          Write((Transport.Messages.Responses.Quest.Reward.QuestRewardResponseMessage) value, dest);
        break;
      // Keys 121–122 are the two system responses, for a message box and a price.
      case 121:
          Write((Transport.Messages.Responses.System.ShowMessageBoxMessage) value, dest);
        break;
      case 122:
          Write((Transport.Messages.Responses.System.SystemPriceResponseMessage) value, dest);
        break;
      // Keys 123–145 are thing responses: actions at 123–125, market at 126–128, shop at 129–135,
      // context info at 136–137, general info at 138–141 and thing tabs at 142–145.
      case 123:
          Write((Transport.Messages.Responses.Things.Actions.ThingContextActionResponseMessage) value, dest);
        break;
      case 124:
          Write((Transport.Messages.Responses.Things.Actions.ChangesInSlotsMessage) value, dest);
        break;
      case 125:
          Write((Transport.Messages.Responses.Things.Actions.ChangesInTabMessage) value, dest);
        break;
      case 126:
          Write((Transport.Messages.Responses.Things.Market.MarketPriceRestrictionMessage) value, dest);
        break;
      case 127:
          Write((Transport.Messages.Responses.Things.Market.ProposalsResponceResponseMessage) value, dest);
        break;
      case 128:
          Write((Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage) value, dest);
        break;
      case 129:
          Write((Transport.Messages.Responses.Things.Shop.BlacksmithContentResponseMessage) value, dest);
        break;
      case 130:
          Write((Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage) value, dest);
        break;
      case 131:
          Write((Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage) value, dest);
        break;
      case 132:
          Write((Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseMessage) value, dest);
        break;
      case 133:
          Write((Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem) value, dest);
        break;
      case 134:
          Write((Transport.Messages.Responses.Things.Shop.ShopTabContentResponseMessage) value, dest);
        break;
      case 135:
          Write((Transport.Messages.Responses.Things.Shop.ShopItemMessage) value, dest);
        break;
      case 136:
          Write((Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextInventoryThingHintResponseMessage) value, dest);
        break;
      case 137:
          Write((Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextThingHintResponseMessage) value, dest);
        break;
      case 138:
          Write((Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage) value, dest);
        break;
      case 139:
          Write((Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage) value, dest);
        break;
      case 140:
          Write((Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage) value, dest);
        break;
      case 141:
          Write((Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage) value, dest);
        break;
      case 142:
          Write((Transport.Messages.Responses.Things.Thingtabs.ThingTabInventoryResponseMessage) value, dest);
        break;
      case 143:
          Write((Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage) value, dest);
        break;
      case 144:
          Write((Transport.Messages.Responses.Things.Thingtabs.InventoryItemMessage) value, dest);
        break;
      case 145:
          Write((Transport.Messages.Responses.Things.Thingtabs.ThingTypeTabsResponseMessage) value, dest);
        break;
      // User responses fill 146–166, the tail of the switch: ChangeVipResponseMessage at 146,
      // enchantments at 147–151, info at 152, inventory at 153–154, professions at 155–158, then
      // the plain User namespace at 159–166.
      case 146:
          Write((Transport.Messages.Responses.User.ChangeVipResponseMessage) value, dest);
        break;
      case 147:
          Write((Transport.Messages.Responses.User.Enchantments.EnchantmentHintByGroupResponseMessage) value, dest);
        break;
      case 148:
          Write((Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem) value, dest);
        break;
      case 149:
          Write((Transport.Messages.Responses.User.Enchantments.EnchantmentHintAction) value, dest);
        break;
      case 150:
          Write((Transport.Messages.Responses.User.Enchantments.EnchantmentData) value, dest);
        break;
      case 151:
          Write((Transport.Messages.Responses.User.Enchantments.RefreshEnchantmentsPanelResponseMessage) value, dest);
        break;
      case 152:
          Write((Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage) value, dest);
        break;
      case 153:
          Write((Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessage) value, dest);
        break;
      case 154:
          Write((Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem) value, dest);
        break;
      case 155:
          Write((Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage) value, dest);
        break;
      case 156:
          Write((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessage) value, dest);
        break;
      case 157:
          Write((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem) value, dest);
        break;
      case 158:
          Write((Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage) value, dest);
        break;
      case 159:
          Write((Transport.Messages.Responses.User.SpellbookResponseMessage) value, dest);
        break;
      case 160:
          Write((Transport.Messages.Responses.User.SpellbookResponseItemMessage) value, dest);
        break;
      case 161:
          Write((Transport.Messages.Responses.User.UpdateUserIndicatorsResponseMessage) value, dest);
        break;
      case 162:
          Write((Transport.Messages.Responses.User.UserAvailableMasteryResponseMessage) value, dest);
        break;
      case 163:
          Write((Transport.Messages.Responses.User.UserInfoResponceMessage) value, dest);
        break;
      case 164:
          Write((Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage) value, dest);
        break;
      case 165:
          Write((Transport.Messages.Responses.User.UserPanelResponceMessage) value, dest);
        break;
      // UserSpellbookDodgesListResponseMessage holds the highest key, 166. Any key above it, like
      // any negative key, matches no case, and this method then writes nothing to dest.
      case 166:
          Write((Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage) value, dest);
        break;
    
        }
    }

}
