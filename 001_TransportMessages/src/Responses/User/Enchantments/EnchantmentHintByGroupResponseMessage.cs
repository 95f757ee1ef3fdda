/*
 * Builds a hint about a group of enchantments for one user in three levels: the response holds
 * EnchantmentHintItem entries, and each item holds EnchantmentHintAction entries and a list of
 * times. All lists start empty and are filled after construction, since no constructor takes them.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Responses.User.Enchantments
{
    [ProtoContract]
    public class EnchantmentHintByGroupResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int UserId { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// SingleEnchantmentType is always written because it is required, so false reaches the
        /// receiver as an explicit value.
        /// </summary>
        [ProtoMember(3, IsRequired = true)]
        public bool SingleEnchantmentType { get; set; }

        [ProtoMember(4)]
        public List<EnchantmentHintItem> Items { get; set; } = new List<EnchantmentHintItem>();

        /// <summary>
        /// Frame uses tag 5 although it is declared after the list at tag 4; reordering
        /// declarations changes nothing on the wire, but renumbering a tag does.
        /// </summary>
        [ProtoMember(5, IsRequired = true)]
        public int Frame { get; set; }

        public EnchantmentHintByGroupResponseMessage()
        { }

        public EnchantmentHintByGroupResponseMessage(int userId, int id, bool singleEnchantmentType, int frame)
        {
            UserId = userId;
            Id = id;
            SingleEnchantmentType = singleEnchantmentType;
            Frame = frame;
        }
    }

    [ProtoContract]
    public class EnchantmentHintItem
    {
        [ProtoMember(1, IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Actions and Times are separate lists with their own lengths, and nothing here keeps
        /// their counts equal.
        /// </summary>
        [ProtoMember(2)]
        public List<EnchantmentHintAction> Actions { get; set; } = new List<EnchantmentHintAction>();

        [ProtoMember(3)]
        public List<long> Times { get; set; } = new List<long>();

        public EnchantmentHintItem()
        { }

        public EnchantmentHintItem(int id)
        {
            Id = id;
        }
    }

    [ProtoContract]
    public class EnchantmentHintAction
    {
        [ProtoMember(1, IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Value is nullable and the constructor leaves it null, so an action can be sent without
        /// one, while Percent is always written.
        /// </summary>
        [ProtoMember(2, IsRequired = false)]
        public int? Value { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public bool Percent { get; set; }

        public EnchantmentHintAction()
        { }

        public EnchantmentHintAction(int id, bool percent)
        {
            Id = id;
            Percent = percent;
        }
    }
}
