/*
 * Gives one participant's outcome: id, login, team, cash and experience, all required and always
 * written.
 */
using ProtoBuf;

namespace Transport.Messages.Responses.Combat {
    [ProtoContract]
    public class CombatParticipantResultMessage {
        
        [ProtoMember(1, IsRequired = true)]
        public int Id { get; set; }

        
        [ProtoMember(2, IsRequired = true)]
        public string Login { get; set; }

        
        [ProtoMember(3, IsRequired = true)]
        public int Team { get; set; }

        
        /// <summary>
        /// Cash is a double, so protobuf-net writes it as a fixed eight-byte value rather than a
        /// varint.
        /// </summary>
        [ProtoMember(4, IsRequired = true)]
        public double Cash { get; set; }

        
        [ProtoMember(5, IsRequired = true)]
        public int Exp { get; set; }

        public CombatParticipantResultMessage() {
        }
        
        /// <summary>
        /// Sets every field, so an instance built here is complete for serialization.
        /// </summary>
        public CombatParticipantResultMessage(int id, string login, int team, double cash, int exp) {
            Id = id;
            Login = login;
            Team = team;
            Cash = cash;
            Exp = exp;
        }
    }
}
