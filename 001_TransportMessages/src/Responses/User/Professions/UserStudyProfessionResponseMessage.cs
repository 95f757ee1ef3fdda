/*
 * Reports the result of studying an ability: its id and a success flag are always written, while a
 * message string and a new level are optional.
 */
using ProtoBuf;

namespace Transport.Messages.Responses.User.Professions
{
    [ProtoContract]
    public class UserStudyProfessionResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int AbilityId { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public bool Success { get; set; }

        [ProtoMember(3, IsRequired = false)]
        public string Message { get; set; }

        /// <summary>
        /// Nullable; the constructor leaves it null and it is omitted from the wire until set.
        /// </summary>
        [ProtoMember(4, IsRequired = false)]
        public int? NewLevel { get; set; }

        public UserStudyProfessionResponseMessage()
        {
        }

        public UserStudyProfessionResponseMessage(int abilityId, bool success)
        {
            AbilityId = abilityId;
            Success = success;
        }
    }

}
