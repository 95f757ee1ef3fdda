/*
 * Describes the state groups on one user. The root carries a ZigZag-encoded user id and a repeated
 * list of StateGroup entries. Each entry has three required ints for state id, state type and
 * highlighting. The list starts empty, so even a message with no groups has a usable Groups list.
 */
using ProtoBuf;
using System.Collections.Generic;
using Transport.Messages.Responses.Combat.States;

namespace Transport.Messages.Responses.Combat.States
{
    [ProtoContract]
    public class StateGroupsOnUserResponseMessage 
    {
        [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.ZigZag)]
        public int UserId { get; set; }

        [ProtoMember(2)]
        public List<StateGroup> Groups { get; set; } = new List<StateGroup>();

        public StateGroupsOnUserResponseMessage() {}

        public StateGroupsOnUserResponseMessage(int userId)
        {
            UserId = userId;
        }

    }

    #region Subclasses

    [ProtoContract]
    public class StateGroup
    {
        [ProtoMember(1, IsRequired = true)]
        public int StateId { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int StateType { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public int Highlighting { get; set; }

        public StateGroup() {}

        /// <summary>
        /// Sets all three members, so every field of a StateGroup built this way is filled.
        /// </summary>
        public StateGroup(int stateId, int stateType, int highlighting)
        {
            StateId = stateId;
            StateType = stateType;
            Highlighting = highlighting;
        }
    }

    #endregion Subclasses
}
