/*
 * Protobuf-net request contract for a quest dialog step, made of NpcId, Fid, ForwardType and
 * QuestId. All four are required, so each is written even when zero.
 */
using ProtoBuf;

namespace Transport.Messages.Requests.Quest.Dialog
{
    [ProtoContract]
    public class QuestDialogRequestMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int NpcId
        {
            get; set;
        }

        [ProtoMember(2, IsRequired = true)]
        public int Fid
        {
            get; set;
        }

        [ProtoMember(3, IsRequired = true)]
        public int ForwardType
        {
            get; set;
        }

        [ProtoMember(4, IsRequired = true)]
        public int QuestId
        {
            get; set;
        }

        public QuestDialogRequestMessage()
        {
        }

        /// <summary>
        /// Stores the arguments in tag order with no validation. A zero is still sent because every
        /// field is required.
        /// </summary>
        public QuestDialogRequestMessage(int npcId, int fid, int forwardType, int questId)
        {
            NpcId = npcId;
            Fid = fid;
            ForwardType = forwardType;
            QuestId = questId;
        }
    }
}
