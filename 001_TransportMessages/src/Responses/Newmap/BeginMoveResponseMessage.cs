/*
 * Returns the transitions that make up a move, kept in list order and starting from an empty list.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Responses.Newmap
{
	[ProtoContract]
	public class BeginMoveResponseMessage
	{
		[ProtoMember(1)]
		public List<Transition> Transitions { get; set; } = new List<Transition>();
	}
}
