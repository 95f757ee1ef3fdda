/*
 * Describes one step of a move from a source to a target with a time, as listed in
 * BeginMoveResponseMessage.
 */
using ProtoBuf;

namespace Transport.Messages.Responses.Newmap
{
    [ProtoContract]
    public class Transition
    {
        /// <summary>
        /// All three members are required and are written even when they are zero.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public int Source { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int Target { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public int Time { get; set; }

        public Transition()
        { }

        public Transition(int source, int target, int time)
        {
            Source = source;
            Target = target;
            Time = time;
        }
    }
}
