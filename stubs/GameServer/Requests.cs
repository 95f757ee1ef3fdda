// Stand-in for the game server: request id to body type, from the client's *Request.cs classes (id, GenerateMessage).
using System;
using System.Collections.Generic;
using Transport.Messages.Common;
using Transport.Messages.Common.List;
using Transport.Messages.Common.Single;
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

namespace GameServer
{
    public static class Requests
    {
        // Requests with no body (GenerateMessage() returns null): 8, 137, 141, 168, 213, 309, 310, 336, 378, 437.
        private static readonly Dictionary<short, Type> TYPES = new Dictionary<short, Type>
        {
            {1, typeof(LoginRequestMessage)},
            {3, typeof(ChatRequestMessage)},
            {9, typeof(TwoIntMessage)},
            {13, typeof(SingleIntMessage)},
            {15, typeof(SingleIntMessage)},
            {25, typeof(CombatMoveRequestMessage)},
            {27, typeof(SingleIntMessage)},
            {28, typeof(CombatRequestMessage)},
            {30, typeof(SingleIntMessage)},
            {43, typeof(ChaoticAnnounceRequestMessage)},
            {52, typeof(CastSpellRequestMessage)},
            {67, typeof(RepartitionRequestMessage)},
            {72, typeof(EmptyMessage)},
            {93, typeof(SingleIntMessage)},
            {96, typeof(SingleIntMessage)},
            {107, typeof(SingleIntMessage)},
            {108, typeof(SingleSignIntMessage)},
            {127, typeof(ClanChatRequestMessage)},
            {138, typeof(UseQuickButtonRequestMessage)},
            {164, typeof(EmptyMessage)},
            {166, typeof(SingleIntMessage)},
            {221, typeof(EmptyMessage)},
            {222, typeof(SingleIntMessage)},
            {244, typeof(QuestDialogRequestMessage)},
            {246, typeof(EmptyMessage)},
            {256, typeof(CreateCharacterRequestMessage)},
            {308, typeof(UseQuickButtonRequestMessage)},
            {311, typeof(EmptyMessage)},
            {312, typeof(SingleLongMessage)},
            {313, typeof(SingleIntMessage)},
            {314, typeof(GetAccountCharactersRequestMessage)},
            {315, typeof(AuthorizationByInternalAccountRequestMessage)},
            {323, typeof(EmptyMessage)},
            {325, typeof(SingleIntMessage)},
            {326, typeof(SingleIntMessage)},
            {335, typeof(UseQuickButtonRequestMessage)},
            {339, typeof(GetThingsTabsByLocationRequestMessage)},
            {340, typeof(GetTabContentRequestMessage)},
            {341, typeof(SingleBoolMessage)},
            {342, typeof(SingleIntMessage)},
            {344, typeof(SingleIntMessage)},
            {347, typeof(SingleIntMessage)},
            {349, typeof(TwoIntMessage)},
            {351, typeof(SingleIntMessage)},
            {352, typeof(ContextHintRequestMessage)},
            {353, typeof(ContextHintRequestMessage)},
            {355, typeof(SingleIntMessage)},
            {358, typeof(PayByPaymentDialogRequestMessage)},
            {372, typeof(SingleIntMessage)},
            {373, typeof(GetActionEffectDescriptionRequestMessage)},
            {374, typeof(SingleIntMessage)},
            {375, typeof(TextMessage)},
            {376, typeof(OptionalIntMessage)},
            {377, typeof(SocialAuthorizationStoreGamekeyMessage)},
            {379, typeof(ThingContextActionRequestMessage)},
            {381, typeof(DynamicHintRequestMessage)},
            {382, typeof(SingleIntMessage)},
            {383, typeof(ContextHintRequestMessage)},
            {384, typeof(DynamicHintRequestMessage)},
            {386, typeof(MobileConsumePurchasesRequestMessage)},
            {387, typeof(SingleIntMessage)},
            {388, typeof(SingleIntMessage)},
            {389, typeof(SingleIntMessage)},
            {390, typeof(EmptyMessage)},
            {391, typeof(EmptyMessage)},
            {392, typeof(EmptyMessage)},
            {393, typeof(SingleIntMessage)},
            {394, typeof(ClientSocialAuthorizationRequestMessage)},
            {396, typeof(TextMessage)},
            {397, typeof(AuthorizationByInternalAccountRequestMessage)},
            {398, typeof(MobilePurchaseRequestMessage)},
            {436, typeof(EmptyMessage)},
            {438, typeof(AttachSocialNetworkRequestMessage)},
            {439, typeof(EmptyMessage)},
            {440, typeof(KeyListIntMessage)},
            {441, typeof(TwoIntMessageList)},
            {442, typeof(EmptyMessage)},
            {443, typeof(SingleIntMessage)},
            {444, typeof(EmptyMessage)},
            {445, typeof(TextMessage)},
            {446, typeof(TextMessage)},
            {447, typeof(SingleIntMessage)},
            {448, typeof(TwoIntMessage)},
        };

        public static Type TypeById(short id)
        {
            Type type;
            return TYPES.TryGetValue(id, out type) ? type : null;
        }
    }
}
