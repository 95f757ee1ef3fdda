/*
 * Combat response describing each fighter through PlayerDescMessage. Element id, level, team, user
 * id, gender, race, bot flag and X, Y position are required, while login, avatar, fitment, range
 * and good effect are optional. The constructor fills only the nine required members, so the
 * optional ones stay null and unwritten until set.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Transport.Messages.Responses.Combat
{
    [ProtoContract]
    public class PlayersDescResponseMessage 
    {
        [ProtoMember(1)]
        public List<PlayerDescMessage> Players { get; set; } = new List<PlayerDescMessage>();
    }

    #region Subclasses

    [ProtoContract]
    public class PlayerDescMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int ElementId { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int Level { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public int Team { get; set; }

        /// <summary>
        /// UserId is the only member here that uses ZigZag, so it is the one whose negative values
        /// encode compactly; -1 becomes varint 1.
        /// </summary>
        [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.ZigZag)]
        public int UserId { get; set; }

        [ProtoMember(5, IsRequired = true)]
        public int Gender { get; set; }

        [ProtoMember(6, IsRequired = true)]
        public int Race { get; set; }

        [ProtoMember(7, IsRequired = true)]
        public bool Bot { get; set; }

        [ProtoMember(8, IsRequired = true)]
        public int X { get; set; }

        [ProtoMember(9, IsRequired = true)]
        public int Y { get; set; }

        /// <summary>
        /// Login and Avatar are null after the constructor, and a null string is simply left out of
        /// the stream.
        /// </summary>
        [ProtoMember(10, IsRequired = false)]
        public string Login { get; set; }

        [ProtoMember(11, IsRequired = false)]
        public string Avatar { get; set; }

        [ProtoMember(12, IsRequired = false)]
        public bool? Fitment { get; set; }

        /// <summary>
        /// Range is a nullable int, so zero and "not sent" stay distinguishable on the receiving
        /// side.
        /// </summary>
        [ProtoMember(13, IsRequired = false)]
        public int? Range { get; set; }

        [ProtoMember(14, IsRequired = false)]
        public bool? GoodEffect { get; set; }

        public PlayerDescMessage() {}

        public PlayerDescMessage(int elementId, int level, int team, int userId, int gender, int race, bool bot, int x, int y)
        {
            ElementId = elementId;
            Level = level;
            Team = team;
            UserId = userId;
            Gender = gender;
            Race = race;
            Bot = bot;
            X = x;
            Y = y;
        }
    }

    #endregion Subclasses
}
