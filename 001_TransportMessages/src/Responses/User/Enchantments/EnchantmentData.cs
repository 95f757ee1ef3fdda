/*
 * Describes one enchantment change by its id, whether it is added, and a frame;
 * RefreshEnchantmentsPanelResponseMessage sends a list of these.
 */
using ProtoBuf;

namespace Transport.Messages.Responses.User.Enchantments
{
    [ProtoContract]
    public class EnchantmentData
    {
        [ProtoMember(1, IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Add is required, so a false value is still written explicitly.
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public bool Add { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public int Frame { get; set; }

        public EnchantmentData()
        { }

        public EnchantmentData(int id, bool add, int frame)
        {
            Id = id;
            Add = add;
            Frame = frame;
        }
    }
}
