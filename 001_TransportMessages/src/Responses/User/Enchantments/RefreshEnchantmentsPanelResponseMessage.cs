/*
 * Sends the current enchantment changes as a list of EnchantmentData entries, starting from an
 * empty list.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Responses.User.Enchantments
{
    [ProtoContract]
    public class RefreshEnchantmentsPanelResponseMessage
    {
        [ProtoMember(1)]
        public List<EnchantmentData> Enchantments { get; set; } = new List<EnchantmentData>();
    }
}
