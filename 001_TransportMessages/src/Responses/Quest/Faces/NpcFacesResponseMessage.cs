/*
 * Protobuf-net response contract that wraps a list of NpcFaceMessage entries as repeated field 1.
 * Each entry has a required QuestId, Status and Level, set by its three-argument constructor. It
 * also has an optional Image, NpcId and Sid, which are written only when set.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Responses.Quest.Faces
{
    [ProtoContract]
    public class NpcFacesResponseMessage
    {
        /// <summary>
        /// Created together with the message, so callers can add faces at once. A reply with no
        /// faces reads back as an empty list instead of null.
        /// </summary>
        private List<NpcFaceMessage> faces = new List<NpcFaceMessage>();
        [ProtoMember(1)]
        public List<NpcFaceMessage> Faces
        {
            get { return faces; }
            set { faces = value; }
        }

        public NpcFacesResponseMessage()
        {
        }
    }

    [ProtoContract]
    public class NpcFaceMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int QuestId
        {
            get; set;
        }

        [ProtoMember(2, IsRequired = false)]
        public string Image
        {
            get; set;
        }

        [ProtoMember(3, IsRequired = true)]
        public int Status
        {
            get; set;
        }

        [ProtoMember(4, IsRequired = true)]
        public int Level
        {
            get; set;
        }

        [ProtoMember(5, IsRequired = false)]
        public int? NpcId
        {
            get; set;
        }

        [ProtoMember(6, IsRequired = false)]
        public int? Sid
        {
            get; set;
        }
        

        public NpcFaceMessage()
        {
        }

        public NpcFaceMessage(int questId, int status, int level)
        {
            QuestId = questId;
            Status = status;
            Level = level;
        }
    }
}
