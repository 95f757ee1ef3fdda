/*
 * Protobuf-net response contracts for one quest dialog screen. QuestDialogResponseMessage holds
 * the quest and NPC ids, an optional NPC phrase and a list of QuestForward entries, nested as
 * repeated field 4. Each QuestForward carries a text, an id, a type and an optional icon.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Responses.Quest.Dialog
{
    [ProtoContract]
    public class QuestDialogResponseMessage
    {

        [ProtoMember(1, IsRequired = true)]
        public int QuestId
        {
            get; set;
        }

        [ProtoMember(2, IsRequired = true)]
        public int NpcId
        {
            get; set;
        }

        [ProtoMember(3, IsRequired = false)]
        public string NpcPhrase
        {
            get; set;
        }

        /// <summary>
        /// Initialized here so that a new message, or one read from a stream with no forwards, has
        /// an empty list rather than null. Protobuf-net adds each received item to this list.
        /// </summary>
        private List<QuestForward> forwards = new List<QuestForward>();
        [ProtoMember(4)]
        public List<QuestForward> Forwards
        {
            get { return forwards; }
            set { forwards = value; }
        }
        
        public QuestDialogResponseMessage()
        {
            
        }

        public QuestDialogResponseMessage(int questId, int npcId)
        {
            QuestId = questId;
            NpcId = npcId;
        }
    }

    [ProtoContract]
    public class QuestForward
    {
        [ProtoMember(1, IsRequired = true)]
        public string ForwardText
        {
            get; set;
        }

        [ProtoMember(2, IsRequired = true)]
        public int ForwardId
        {
            get; set;
        }

        [ProtoMember(3, IsRequired = true)]
        public int ForwardType
        {
            get; set;
        }

        /// <summary>
        /// Left null, and so not written, unless set. The three-argument constructor does not
        /// assign it.
        /// </summary>
        [ProtoMember(4, IsRequired = false)]
        public int? ForwardIcon
        {
            get; set;
        }

        public QuestForward()
        {
        }

        public QuestForward(string forwardText, int forwardId, int forwardType)
        {
            ForwardText = forwardText;
            ForwardId = forwardId;
            ForwardType = forwardType;
        }
    }
}
