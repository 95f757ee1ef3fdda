/*
 * Reports a scouting result made of a rating, experience, cash, an optional opponent row and
 * per-race monster counts held in RaceInfo entries.
 */
using System.Collections.Generic;
using ProtoBuf;
using Transport.Messages.Common.User;

namespace Transport.Messages.Responses.Newmap
{
    [ProtoContract]
    public class ScoutingResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int Rating { get; set; }

        [ProtoMember(2)]
        public List<RaceInfo> Monsters { get; set; } = new List<RaceInfo>();

        [ProtoMember(3, IsRequired = true)]
        public int Exp { get; set; }

        [ProtoMember(4, IsRequired = true)]
        public float Cash { get; set; }

        /// <summary>
        /// Opponent is optional and stays null unless it is set, so nothing is written for it when
        /// it is absent.
        /// </summary>
        [ProtoMember(5, IsRequired = false)]
        public UserRowInfoMessage Opponent { get; set; }

        public ScoutingResponseMessage()
        { }

        public ScoutingResponseMessage(int rating, int exp, float cash)
        {
            Rating = rating;
            Exp = exp;
            Cash = cash;
        }
    }

    [ProtoContract]
    public class RaceInfo
    {
        [ProtoMember(1, IsRequired = true)]
        public int Race { get; set; }

        /// <summary>
        /// Count uses tag 3 rather than 2; the tag number, not the order of declaration, identifies
        /// the member on the wire, so the number must stay as it is.
        /// </summary>
        [ProtoMember(3, IsRequired = true)]
        public int Count { get; set; }

        public RaceInfo()
        { }

        public RaceInfo(int race, int count)
        {
            Race = race;
            Count = count;
        }
    }
}
