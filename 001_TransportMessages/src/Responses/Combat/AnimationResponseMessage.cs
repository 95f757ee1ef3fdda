/*
 * Combat animation payload shaped as a tree. The response holds groups, each group holds items,
 * and each item can hold nested items of the same type. EndBattlePhase is the required field 1 of
 * the root. Every list starts empty, so the serializer and callers add to an existing list, and an
 * empty list adds nothing to the stream.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Transport.Messages.Responses.Combat
{
    [ProtoContract]
    public class AnimationResponseMessage 
    {
        [ProtoMember(1, IsRequired = true)]
        public bool EndBattlePhase { get; set; }

        [ProtoMember(2)]
        public List<AnimationGroupMessage> Groups { get; set; } = new List<AnimationGroupMessage>();

        public AnimationResponseMessage() {}

        public AnimationResponseMessage(bool endBattlePhase)
        {
            EndBattlePhase = endBattlePhase;
        }
    }

    #region Subclasses

    [ProtoContract]
    public class AnimationGroupMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int ActionType { get; set; }

        [ProtoMember(2)]
        public List<AnimationItemMessage> Items { get; set; } = new List<AnimationItemMessage>();

        public AnimationGroupMessage() {}

        public AnimationGroupMessage(int actionType)
        {
            ActionType = actionType;
        }
    }

    [ProtoContract]
    public class AnimationItemMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int Type { get; set; }

        /// <summary>
        /// ZigZag keeps negative ids compact; for example -2 is written as varint 3, where a plain
        /// varint would take ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.ZigZag)]
        public int SourceUserId { get; set; }

        [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.ZigZag)]
        public int TargetUserId { get; set; }

        [ProtoMember(4, IsRequired = true)]
        public string Animation { get; set; }

        [ProtoMember(5, IsRequired = true)]
        public int Value { get; set; }


        [ProtoMember(6, IsRequired = false)]
        public int? VisualEffect { get; set; }

        [ProtoMember(7, IsRequired = false)]
        public int? VisualEffectSubId { get; set; }

        /// <summary>
        /// Field 9 is declared before field 8, but the wire tag, not the declaration order,
        /// identifies each member, so these numbers must keep their meaning for existing data.
        /// </summary>
        [ProtoMember(9, IsRequired = false)]
        public bool? IgnoreByPlayAnimation { get; set; }

        /// <summary>
        /// Recursive list: each nested item is written as an embedded message under field 8, to
        /// whatever depth the sender builds.
        /// </summary>
        [ProtoMember(8)]
        public List<AnimationItemMessage> Items { get; set; } = new List<AnimationItemMessage>();

        public AnimationItemMessage() {}

        public AnimationItemMessage(int type, int sourceUserId, int targetUserId, string animation, int value)
        {
            Type = type;
            SourceUserId = sourceUserId;
            TargetUserId = targetUserId;
            Animation = animation;
            Value = value;
        }
    }

    #endregion Subclasses
}
