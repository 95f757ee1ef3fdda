/*
 * Turns a protobuf-net type key into a typed read. The Deserialize override receives a key, an
 * existing instance or null, and a ProtoReader. It casts the instance to the message type that key
 * stands for and passes it, with the reader, to the Read overload for that type. Keys run from 0
 * to 166 with no gaps, one per message class across the common, request and response namespaces
 * imported below. The method uses no fields, so each call depends only on its arguments and the
 * reader. A key outside that range yields null rather than an exception.
 */
using System;
using Transport;
using ProtoBuf;
using ProtoBuf.Meta;
using Transport.Messages.Common;
using Transport.Messages.Common.List;
using Transport.Messages.Common.User;
using Transport.Messages.Common.User.Wear;
using Transport.Messages.Common.Single;
using Transport.Messages.Common.Descriptions.Effects;
using Transport.Messages.Common.Descriptions.Dialogs;
using Transport.Messages.Requests.Authentication;
using Transport.Messages.Requests.Chat;
using Transport.Messages.Requests.Combat.Actions;
using Transport.Messages.Requests.Combat.Announces;
using Transport.Messages.Requests.Common.Hints;
using Transport.Messages.Requests.Combat.Buttons;
using Transport.Messages.Requests.Hints;
using Transport.Messages.Requests.Payments;
using Transport.Messages.Requests.Things.Actions;
using Transport.Messages.Requests.User;
using Transport.Messages.Requests.Quest.Dialog;
using Transport.Messages.Requests.Things.Thingtabs;
using Transport.Messages.Responses.Authentication;
using Transport.Messages.Responses.Chat;
using Transport.Messages.Responses.Combat;
using Transport.Messages.Responses.Combat.Summon;
using Transport.Messages.Responses.Combat.Buttons;
using Transport.Messages.Responses.Combat.States;
using Transport.Messages.Responses.Gui.Dailytasks;
using Transport.Messages.Responses.Gui.Logon.Chests;
using Transport.Messages.Responses.Locations.Arena;
using Transport.Messages.Responses.Hints;
using Transport.Messages.Responses.Newmap;
using Transport.Messages.Responses.Payments;
using Transport.Messages.Responses.Payments.Playmarket;
using Transport.Messages.Responses.Things.Actions;
using Transport.Messages.Responses.Things.Market;
using Transport.Messages.Responses.Things.Shop;
using Transport.Messages.Responses.Things.Thinginfo.Contextinfo;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;
using Transport.Messages.Responses.Things.Thingtabs;
using Transport.Messages.Responses.User;
using Transport.Messages.Responses.User.Enchantments;
using Transport.Messages.Responses.Quest.Dialog;
using Transport.Messages.Responses.Quest.Faces;
using Transport.Messages.Responses.Quest;
using Transport.Messages.Responses.Quest.Reward;
using Transport.Messages.Responses.User.Info;
using Transport.Messages.Responses.User.Inventory;
using Transport.Messages.Responses.User.Professions;
using Transport.Messages.Responses.Locations;
using Transport.Messages.Responses.Gui;
using Transport.Messages.Responses.System;

namespace PBSerializator;
public sealed partial class PBSerializator : TypeModel
{
	/// <summary>
	/// Overrides the protobuf-net TypeModel hook that reads one message. blueprintUid selects the
	/// concrete type, value is the instance to fill or null, and source is the reader the fields
	/// come from. The result is whatever the chosen Read overload returns, boxed as object, so the
	/// caller has to cast it back to the type it asked for.
	/// </summary>
	protected override object Deserialize(int blueprintUid, object value, ProtoReader source)
	{
		// Each key maps to exactly one type, and within a case the cast and the Read call name
		// that same type. If a case paired a key with the wrong cast, a non-null value of the
		// expected type would throw InvalidCastException at run time. Because the overload is
		// chosen by the static type of the cast, the cast also picks which Read runs.
		switch (blueprintUid)
		{
			// Key 0 shows the pattern every case follows. The value is cast to
			// BooleanStringIntegerMessage and passed with source to Read. If value holds an object
			// of another class, the cast throws InvalidCastException. If value is null and the
			// type is a class, null passes through the cast and reaches Read unchanged.
			case 0: // Transport.Messages.Common.BooleanStringIntegerMessage
				return Read((BooleanStringIntegerMessage)value, source); 
			case 1: // Transport.Messages.Common.BooleanStringMessage
				return Read((BooleanStringMessage)value, source); 
			case 2: // Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage
				return Read((DialogDescriptionItemMessage)value, source); 
			case 3: // Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage
				return Read((ActionEffectDescriptionMessage)value, source); 
			case 4: // Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem
				return Read((ActionEffectDescriptionMessageItem)value, source); 
			// Even EmptyMessage is routed through its Read overload rather than returned directly.
			// The switch itself never decides that a message has no fields to consume from the
			// reader.
			case 5: // Transport.Messages.Common.EmptyMessage
				return Read((EmptyMessage)value, source); 
			case 6: // Transport.Messages.Common.IntegerStringMessage
				return Read((IntegerStringMessage)value, source); 
			// Keys 7 to 12 cover the list-shaped common messages. ThreeIntMessage and
			// ThreeIntMessageList have separate keys, as do TwoIntMessage and TwoIntMessageList,
			// so an element type and its container are read by separate overloads.
			case 7: // Transport.Messages.Common.List.KeyListIntMessage
				return Read((KeyListIntMessage)value, source); 
			case 8: // Transport.Messages.Common.List.ListIntMessage
				return Read((ListIntMessage)value, source); 
			case 9: // Transport.Messages.Common.List.ThreeIntMessage
				return Read((ThreeIntMessage)value, source); 
			case 10: // Transport.Messages.Common.List.ThreeIntMessageList
				return Read((ThreeIntMessageList)value, source); 
			case 11: // Transport.Messages.Common.List.TwoIntMessage
				return Read((TwoIntMessage)value, source); 
			case 12: // Transport.Messages.Common.List.TwoIntMessageList
				return Read((TwoIntMessageList)value, source); 
			// Keys 13 to 17 cover the single-value wrappers. For example, with blueprintUid 15 the
			// method casts value to SingleIntMessage, calls Read with it and source, and returns
			// that result boxed as object.
			case 13: // Transport.Messages.Common.Single.OptionalIntMessage
				return Read((OptionalIntMessage)value, source); 
			case 14: // Transport.Messages.Common.Single.SingleBoolMessage
				return Read((SingleBoolMessage)value, source); 
			case 15: // Transport.Messages.Common.Single.SingleIntMessage
				return Read((SingleIntMessage)value, source); 
			case 16: // Transport.Messages.Common.Single.SingleLongMessage
				return Read((SingleLongMessage)value, source); 
			case 17: // Transport.Messages.Common.Single.SingleSignIntMessage
				return Read((SingleSignIntMessage)value, source); 
			case 18: // Transport.Messages.Common.TextMessage
				return Read((TextMessage)value, source); 
			// Keys 19 to 24 cover user-related common types from the User and User.Wear
			// namespaces. Both namespaces are imported so these simple names resolve.
			case 19: // Transport.Messages.Common.User.UserCashMessage
				return Read((UserCashMessage)value, source); 
			case 20: // Transport.Messages.Common.User.UserIndicatorsMessage
				return Read((UserIndicatorsMessage)value, source); 
			case 21: // Transport.Messages.Common.User.UserMasteryMessage
				return Read((UserMasteryMessage)value, source); 
			case 22: // Transport.Messages.Common.User.UserRowInfoMessage
				return Read((UserRowInfoMessage)value, source); 
			case 23: // Transport.Messages.Common.User.UserStatsMessage
				return Read((UserStatsMessage)value, source); 
			case 24: // Transport.Messages.Common.User.Wear.InventorySlotMessage
				return Read((InventorySlotMessage)value, source); 
			// Keys 25 to 52 map the request message types. They share this switch with the
			// response types, so one model instance can read messages of either kind.
			case 25: // Transport.Messages.Requests.Authentication.AttachSocialNetworkRequestMessage
				return Read((AttachSocialNetworkRequestMessage)value, source); 
			case 26: // Transport.Messages.Requests.Authentication.AuthorizationByInternalAccountRequestMessage
				return Read((AuthorizationByInternalAccountRequestMessage)value, source); 
			case 27: // Transport.Messages.Requests.Authentication.ClientSocialAuthorizationRequestMessage
				return Read((ClientSocialAuthorizationRequestMessage)value, source); 
			case 28: // Transport.Messages.Requests.Authentication.CreateCharacterRequestMessage
				return Read((CreateCharacterRequestMessage)value, source); 
			case 29: // Transport.Messages.Requests.Authentication.GetAccountCharactersRequestMessage
				return Read((GetAccountCharactersRequestMessage)value, source); 
			case 30: // Transport.Messages.Requests.Authentication.LoginRequestMessage
				return Read((LoginRequestMessage)value, source); 
			case 31: // Transport.Messages.Requests.Authentication.SocialAuthorizationStoreGamekeyMessage
				return Read((SocialAuthorizationStoreGamekeyMessage)value, source); 
			case 32: // Transport.Messages.Requests.Chat.ChatRequestMessage
				return Read((ChatRequestMessage)value, source); 
			case 33: // Transport.Messages.Requests.Chat.ClanChatRequestMessage
				return Read((ClanChatRequestMessage)value, source); 
			// CastSpellTargetMessageItem takes key 34, one below CastSpellRequestMessage at 35.
			// The numbering is not alphabetical by type name, so a key cannot be derived from a
			// name and has to be looked up in this table. Inserting a type in the middle would
			// shift every later key.
			case 34: // Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem
				return Read((CastSpellTargetMessageItem)value, source); 
			case 35: // Transport.Messages.Requests.Combat.Actions.CastSpellRequestMessage
				return Read((CastSpellRequestMessage)value, source); 
			case 36: // Transport.Messages.Requests.Combat.Actions.CombatMoveRequestMessage
				return Read((CombatMoveRequestMessage)value, source); 
			case 37: // Transport.Messages.Requests.Combat.Actions.CombatRequestMessage
				return Read((CombatRequestMessage)value, source); 
			case 38: // Transport.Messages.Requests.Combat.Actions.BlocksMessage
				return Read((BlocksMessage)value, source); 
			case 39: // Transport.Messages.Requests.Combat.Actions.KickMessage
				return Read((KickMessage)value, source); 
			case 40: // Transport.Messages.Requests.Combat.Announces.ChaoticAnnounceRequestMessage
				return Read((ChaoticAnnounceRequestMessage)value, source); 
			case 41: // Transport.Messages.Requests.Combat.Buttons.GetActionEffectDescriptionRequestMessage
				return Read((GetActionEffectDescriptionRequestMessage)value, source); 
			case 42: // Transport.Messages.Requests.Combat.Buttons.UseQuickButtonRequestMessage
				return Read((UseQuickButtonRequestMessage)value, source); 
			case 43: // Transport.Messages.Requests.Common.Hints.ContextHintRequestMessage
				return Read((ContextHintRequestMessage)value, source); 
			case 44: // Transport.Messages.Requests.Hints.DynamicHintRequestMessage
				return Read((DynamicHintRequestMessage)value, source); 
			// Keys 45 to 47 cover the payment requests. They are read exactly like every other
			// key; this switch applies no checks of its own to purchase data.
			case 45: // Transport.Messages.Requests.Payments.MobilePurchaseRequestMessage
				return Read((MobilePurchaseRequestMessage)value, source); 
			case 46: // Transport.Messages.Requests.Payments.MobileConsumePurchasesRequestMessage
				return Read((MobileConsumePurchasesRequestMessage)value, source); 
			case 47: // Transport.Messages.Requests.Payments.PayByPaymentDialogRequestMessage
				return Read((PayByPaymentDialogRequestMessage)value, source); 
			case 48: // Transport.Messages.Requests.Quest.Dialog.QuestDialogRequestMessage
				return Read((QuestDialogRequestMessage)value, source); 
			case 49: // Transport.Messages.Requests.Things.Actions.ThingContextActionRequestMessage
				return Read((ThingContextActionRequestMessage)value, source); 
			case 50: // Transport.Messages.Requests.Things.Thingtabs.GetTabContentRequestMessage
				return Read((GetTabContentRequestMessage)value, source); 
			case 51: // Transport.Messages.Requests.Things.Thingtabs.GetThingsTabsByLocationRequestMessage
				return Read((GetThingsTabsByLocationRequestMessage)value, source); 
			case 52: // Transport.Messages.Requests.User.RepartitionRequestMessage
				return Read((RepartitionRequestMessage)value, source); 
			// From key 53 on, every case names a type in a Responses namespace. Item types such as
			// AvailableCharactersResponseMessageItem at 54 get their own keys next to their
			// containers.
			case 53: // Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessage
				return Read((AvailableCharactersResponseMessage)value, source); 
			case 54: // Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem
				return Read((AvailableCharactersResponseMessageItem)value, source); 
			case 55: // Transport.Messages.Responses.Chat.ChatResponseMessage
				return Read((ChatResponseMessage)value, source); 
			case 56: // Transport.Messages.Responses.Chat.URLSubstituteMessage
				return Read((URLSubstituteMessage)value, source); 
			case 57: // Transport.Messages.Responses.Chat.GamersUpdateResponseMessage
				return Read((GamersUpdateResponseMessage)value, source); 
			// Keys 58 to 60 are the animation response, group and item types. Each level of
			// nesting is read through its own Read overload.
			case 58: // Transport.Messages.Responses.Combat.AnimationResponseMessage
				return Read((AnimationResponseMessage)value, source); 
			case 59: // Transport.Messages.Responses.Combat.AnimationGroupMessage
				return Read((AnimationGroupMessage)value, source); 
			case 60: // Transport.Messages.Responses.Combat.AnimationItemMessage
				return Read((AnimationItemMessage)value, source); 
			case 61: // Transport.Messages.Responses.Combat.Buttons.GetActionEffectDescriptionResponseMessage
				return Read((GetActionEffectDescriptionResponseMessage)value, source); 
			case 62: // Transport.Messages.Responses.Combat.Buttons.RefreshSpellbookResponseMessage
				return Read((RefreshSpellbookResponseMessage)value, source); 
			case 63: // Transport.Messages.Responses.Combat.Buttons.RefreshSpellbookResponseItem
				return Read((RefreshSpellbookResponseItem)value, source); 
			case 64: // Transport.Messages.Responses.Combat.Buttons.UpdateButtonsResponseMessage
				return Read((UpdateButtonsResponseMessage)value, source); 
			case 65: // Transport.Messages.Responses.Combat.Buttons.UpdateButtonMessage
				return Read((UpdateButtonMessage)value, source); 
			case 66: // Transport.Messages.Responses.Combat.Buttons.UseButtonResponseMessage
				return Read((UseButtonResponseMessage)value, source); 
			case 67: // Transport.Messages.Responses.Combat.BuyExpowerResponseMessage
				return Read((BuyExpowerResponseMessage)value, source); 
			// Keys 68 to 79 interleave combat response messages with their element types. For
			// example, CharacterIndicatorsMessage at 73 sits right after IndicatorsResponseMessage
			// at 72, and InventoryRange at 78 comes after RefreshRangeResponseMessage at 77.
			case 68: // Transport.Messages.Responses.Combat.CombatInfoResponseMessage
				return Read((CombatInfoResponseMessage)value, source); 
			case 69: // Transport.Messages.Responses.Combat.CombatResultResponseMessage
				return Read((CombatResultResponseMessage)value, source); 
			case 70: // Transport.Messages.Responses.Combat.CombatParticipantResultMessage
				return Read((CombatParticipantResultMessage)value, source); 
			case 71: // Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage
				return Read((ConfirmMoveResponseMessage)value, source); 
			case 72: // Transport.Messages.Responses.Combat.IndicatorsResponseMessage
				return Read((IndicatorsResponseMessage)value, source); 
			case 73: // Transport.Messages.Responses.Combat.CharacterIndicatorsMessage
				return Read((CharacterIndicatorsMessage)value, source); 
			case 74: // Transport.Messages.Responses.Combat.NewRoundResponseMessage
				return Read((NewRoundResponseMessage)value, source); 
			case 75: // Transport.Messages.Responses.Combat.PlayersDescResponseMessage
				return Read((PlayersDescResponseMessage)value, source); 
			case 76: // Transport.Messages.Responses.Combat.PlayerDescMessage
				return Read((PlayerDescMessage)value, source); 
			case 77: // Transport.Messages.Responses.Combat.RefreshRangeResponseMessage
				return Read((RefreshRangeResponseMessage)value, source); 
			case 78: // Transport.Messages.Responses.Combat.InventoryRange
				return Read((InventoryRange)value, source); 
			case 79: // Transport.Messages.Responses.Combat.RefreshTimeUnitsResponseMessage
				return Read((RefreshTimeUnitsResponseMessage)value, source); 
			// Keys 80 to 84 cover the Combat.States namespace. Its UserEnchantments types are
			// distinct from the User.Enchantments types at keys 147 to 151, and the using
			// directives bring both namespaces into scope.
			case 80: // Transport.Messages.Responses.Combat.States.StateGroupsOnUserResponseMessage
				return Read((StateGroupsOnUserResponseMessage)value, source); 
			case 81: // Transport.Messages.Responses.Combat.States.StateGroup
				return Read((StateGroup)value, source); 
			case 82: // Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseMessage
				return Read((UserEnchantmentsResponseMessage)value, source); 
			case 83: // Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem
				return Read((UserEnchantmentsResponseItem)value, source); 
			case 84: // Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseSource
				return Read((UserEnchantmentsResponseSource)value, source); 
			case 85: // Transport.Messages.Responses.Combat.Summon.MercenaryListResponceMessage
				return Read((MercenaryListResponceMessage)value, source); 
			case 86: // Transport.Messages.Responses.Combat.Summon.NewMercenaryInvitationResponseMessage
				return Read((NewMercenaryInvitationResponseMessage)value, source); 
			case 87: // Transport.Messages.Responses.Combat.SummonCreatureResponseMessage
				return Read((SummonCreatureResponseMessage)value, source); 
			case 88: // Transport.Messages.Responses.Combat.TeleportResponseMessage
				return Read((TeleportResponseMessage)value, source); 
			case 89: // Transport.Messages.Responses.Combat.WearResponseMessage
				return Read((WearResponseMessage)value, source); 
			// Keys 90 to 93 cover the daily task list, its progress, single tasks and thing
			// rewards. Keys 94 and 95 follow with the logon chest responses.
			case 90: // Transport.Messages.Responses.Gui.Dailytasks.DailyTaskListResponseMessage
				return Read((DailyTaskListResponseMessage)value, source); 
			case 91: // Transport.Messages.Responses.Gui.Dailytasks.DailyTasksProgressResponseMessage
				return Read((DailyTasksProgressResponseMessage)value, source); 
			case 92: // Transport.Messages.Responses.Gui.Dailytasks.DailyTaskMessage
				return Read((DailyTaskMessage)value, source); 
			case 93: // Transport.Messages.Responses.Gui.Dailytasks.ThingRewardMessage
				return Read((ThingRewardMessage)value, source); 
			case 94: // Transport.Messages.Responses.Gui.Logon.Chests.GetDailyRewardResponseMessage
				return Read((GetDailyRewardResponseMessage)value, source); 
			case 95: // Transport.Messages.Responses.Gui.Logon.Chests.LogonContinuosDayResponseMessage
				return Read((LogonContinuosDayResponseMessage)value, source); 
			case 96: // Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage
				return Read((ContextQuickButtonHintResponseMessage)value, source); 
			case 97: // Transport.Messages.Responses.Hints.DynamicHintListResponseMessage
				return Read((DynamicHintListResponseMessage)value, source); 
			case 98: // Transport.Messages.Responses.Hints.DynamicHintResponseMessage
				return Read((DynamicHintResponseMessage)value, source); 
			// FightAnnounce here, and Transition and RaceInfo below, carry no Message suffix. Each
			// is still read through the same cast-and-Read path as the rest.
			case 99: // Transport.Messages.Responses.Locations.Arena.FightAnnounce
				return Read((FightAnnounce)value, source); 
			case 100: // Transport.Messages.Responses.Locations.LocationResponseMessage
				return Read((LocationResponseMessage)value, source); 
			case 101: // Transport.Messages.Responses.Newmap.Transition
				return Read((Transition)value, source); 
			case 102: // Transport.Messages.Responses.Newmap.BeginMoveResponseMessage
				return Read((BeginMoveResponseMessage)value, source); 
			case 103: // Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage
				return Read((GlobalPositionResponseMessage)value, source); 
			case 104: // Transport.Messages.Responses.Newmap.ScoutingResponseMessage
				return Read((ScoutingResponseMessage)value, source); 
			case 105: // Transport.Messages.Responses.Newmap.RaceInfo
				return Read((RaceInfo)value, source); 
			case 106: // Transport.Messages.Responses.Payments.InsufficientCashResponseMessage
				return Read((InsufficientCashResponseMessage)value, source); 
			case 107: // Transport.Messages.Responses.Payments.PaymentDialogMessage
				return Read((PaymentDialogMessage)value, source); 
			case 108: // Transport.Messages.Responses.Payments.PaymentDialogButtonMessage
				return Read((PaymentDialogButtonMessage)value, source); 
			case 109: // Transport.Messages.Responses.Payments.PaymentDialogsResponseMessage
				return Read((PaymentDialogsResponseMessage)value, source); 
			// Keys 110 and 111 come from the Payments.Playmarket namespace. The separate using
			// directive for that namespace is what lets these simple names resolve.
			case 110: // Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage
				return Read((ConsumePurchaseResponseMessage)value, source); 
			case 111: // Transport.Messages.Responses.Payments.Playmarket.ConsumePurchasesResponseMessage
				return Read((ConsumePurchasesResponseMessage)value, source); 
			case 112: // Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage
				return Read((QuickPaymentNotificationResponseMessage)value, source); 
			// Keys 113 to 120 cover quest dialog, NPC face, NPC info and reward responses. They
			// are drawn from four namespaces that are all imported above.
			case 113: // Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage
				return Read((QuestDialogResponseMessage)value, source); 
			case 114: // Transport.Messages.Responses.Quest.Dialog.QuestForward
				return Read((QuestForward)value, source); 
			case 115: // Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage
				return Read((NpcFaceDetailResponseMessage)value, source); 
			case 116: // Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage
				return Read((MonsterCounterMessage)value, source); 
			case 117: // Transport.Messages.Responses.Quest.Faces.NpcFacesResponseMessage
				return Read((NpcFacesResponseMessage)value, source); 
			case 118: // Transport.Messages.Responses.Quest.Faces.NpcFaceMessage
				return Read((NpcFaceMessage)value, source); 
			case 119: // Transport.Messages.Responses.Quest.NpcInfoResponseMessage
				return Read((NpcInfoResponseMessage)value, source); 
			case 120: // Transport.Messages.Responses.Quest.Reward.QuestRewardResponseMessage
				return Read((QuestRewardResponseMessage)value, source); 
			case 121: // Transport.Messages.Responses.System.ShowMessageBoxMessage
				return Read((ShowMessageBoxMessage)value, source); 
			case 122: // Transport.Messages.Responses.System.SystemPriceResponseMessage
				return Read((SystemPriceResponseMessage)value, source); 
			case 123: // Transport.Messages.Responses.Things.Actions.ThingContextActionResponseMessage
				return Read((ThingContextActionResponseMessage)value, source); 
			case 124: // Transport.Messages.Responses.Things.Actions.ChangesInSlotsMessage
				return Read((ChangesInSlotsMessage)value, source); 
			case 125: // Transport.Messages.Responses.Things.Actions.ChangesInTabMessage
				return Read((ChangesInTabMessage)value, source); 
			case 126: // Transport.Messages.Responses.Things.Market.MarketPriceRestrictionMessage
				return Read((MarketPriceRestrictionMessage)value, source); 
			case 127: // Transport.Messages.Responses.Things.Market.ProposalsResponceResponseMessage
				return Read((ProposalsResponceResponseMessage)value, source); 
			case 128: // Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage
				return Read((ProposalsResponceResponseItemMessage)value, source); 
			// Keys 129 to 135 cover the blacksmith and magic shop responses together with their
			// item types. Each container and each item has its own key.
			case 129: // Transport.Messages.Responses.Things.Shop.BlacksmithContentResponseMessage
				return Read((BlacksmithContentResponseMessage)value, source); 
			case 130: // Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage
				return Read((BlacksmithThingItemMessage)value, source); 
			case 131: // Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage
				return Read((BlacksmithInventoryItemMessage)value, source); 
			case 132: // Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseMessage
				return Read((ShopMagicContentResponseMessage)value, source); 
			case 133: // Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem
				return Read((ShopMagicContentResponseItem)value, source); 
			case 134: // Transport.Messages.Responses.Things.Shop.ShopTabContentResponseMessage
				return Read((ShopTabContentResponseMessage)value, source); 
			case 135: // Transport.Messages.Responses.Things.Shop.ShopItemMessage
				return Read((ShopItemMessage)value, source); 
			// Keys 136 to 141 come from the Thinginfo namespaces. They are split between
			// Contextinfo at 136 and 137 and Generalinfo from 138 to 141.
			case 136: // Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextInventoryThingHintResponseMessage
				return Read((ContextInventoryThingHintResponseMessage)value, source); 
			case 137: // Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextThingHintResponseMessage
				return Read((ContextThingHintResponseMessage)value, source); 
			case 138: // Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage
				return Read((GeneralPrescriptionInfoMessage)value, source); 
			case 139: // Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage
				return Read((GeneralPrescriptionInfoComponentMessage)value, source); 
			case 140: // Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage
				return Read((GeneralThingInfoMessage)value, source); 
			case 141: // Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage
				return Read((GeneralThingInfoParamsMessage)value, source); 
			case 142: // Transport.Messages.Responses.Things.Thingtabs.ThingTabInventoryResponseMessage
				return Read((ThingTabInventoryResponseMessage)value, source); 
			case 143: // Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage
				return Read((ThingItemMessage)value, source); 
			case 144: // Transport.Messages.Responses.Things.Thingtabs.InventoryItemMessage
				return Read((InventoryItemMessage)value, source); 
			case 145: // Transport.Messages.Responses.Things.Thingtabs.ThingTypeTabsResponseMessage
				return Read((ThingTypeTabsResponseMessage)value, source); 
			case 146: // Transport.Messages.Responses.User.ChangeVipResponseMessage
				return Read((ChangeVipResponseMessage)value, source); 
			case 147: // Transport.Messages.Responses.User.Enchantments.EnchantmentHintByGroupResponseMessage
				return Read((EnchantmentHintByGroupResponseMessage)value, source); 
			case 148: // Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem
				// This case alone names its type with the full namespace. The cast therefore binds
				// to the User.Enchantments type no matter which other using directives are in
				// scope. The Read overload is chosen from that cast.
				return Read((Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem)value, source); 
			case 149: // Transport.Messages.Responses.User.Enchantments.EnchantmentHintAction
				return Read((EnchantmentHintAction)value, source); 
			case 150: // Transport.Messages.Responses.User.Enchantments.EnchantmentData
				return Read((EnchantmentData)value, source); 
			case 151: // Transport.Messages.Responses.User.Enchantments.RefreshEnchantmentsPanelResponseMessage
				return Read((RefreshEnchantmentsPanelResponseMessage)value, source); 
			case 152: // Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage
				return Read((Unity3DUserInfoResponseMessage)value, source); 
			case 153: // Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessage
				return Read((InventoryWearResponseMessage)value, source); 
			case 154: // Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem
				return Read((InventoryWearResponseMessageItem)value, source); 
			case 155: // Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage
				return Read((CraftResultDialogResponseMessage)value, source); 
			case 156: // Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessage
				return Read((UserProfessionListResponseMessage)value, source); 
			case 157: // Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem
				return Read((UserProfessionListResponseMessageItem)value, source); 
			case 158: // Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage
				return Read((UserStudyProfessionResponseMessage)value, source); 
			case 159: // Transport.Messages.Responses.User.SpellbookResponseMessage
				return Read((SpellbookResponseMessage)value, source); 
			case 160: // Transport.Messages.Responses.User.SpellbookResponseItemMessage
				return Read((SpellbookResponseItemMessage)value, source); 
			// Keys 161 to 166 are the last User responses. Several types here, such as
			// UserInfoResponceMessage, are matched by their exact declared names, so the cast must
			// spell them the same way to compile.
			case 161: // Transport.Messages.Responses.User.UpdateUserIndicatorsResponseMessage
				return Read((UpdateUserIndicatorsResponseMessage)value, source); 
			case 162: // Transport.Messages.Responses.User.UserAvailableMasteryResponseMessage
				return Read((UserAvailableMasteryResponseMessage)value, source); 
			case 163: // Transport.Messages.Responses.User.UserInfoResponceMessage
				return Read((UserInfoResponceMessage)value, source); 
			case 164: // Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage
				return Read((UserLevelUpGetDialogResponseMessage)value, source); 
			case 165: // Transport.Messages.Responses.User.UserPanelResponceMessage
				return Read((UserPanelResponceMessage)value, source); 
			// Key 166 is the highest key. A type added after it would need key 167 and a new case
			// here before its messages could be read through this method.
			case 166: // Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage
				return Read((UserSpellbookDodgesListResponseMessage)value, source); 
		}
		// Reached only when blueprintUid matches none of the keys 0 to 166, including any negative
		// key. Null is returned without touching the reader or throwing.
		return null;
	}

	/// <summary>
	/// Public and parameterless with an empty body. Creating the model needs no arguments and does
	/// no setup in this constructor.
	/// </summary>
	public PBSerializator()
	{
	}
}
