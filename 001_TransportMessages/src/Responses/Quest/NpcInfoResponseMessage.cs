/*
 * Protobuf-net response contract with an NPC's id, name and avatar, all required, plus an optional
 * Description. The three-argument constructor sets the required fields and leaves Description
 * null, so it is not written.
 */
using ProtoBuf;

namespace Transport.Messages.Responses.Quest
{
    [ProtoContract]
    public class NpcInfoResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int NpcId
        {
            get; set;
        }

        [ProtoMember(2, IsRequired = true)]
        public string Name
        {
            get; set;
        }

        [ProtoMember(3, IsRequired = true)]
        public string Avatar
        {
            get; set;
        }

        [ProtoMember(4, IsRequired = false)]
        public string Description
        {
            get; set;
        }

        public NpcInfoResponseMessage()
        {
        }

        public NpcInfoResponseMessage(int npcId, string name, string avatar)
        {
            NpcId = npcId;
            Name = name;
            Avatar = avatar;
        }
    }
}
