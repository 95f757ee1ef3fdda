/*
 * Movement request holding a round number and target X/Y cells. All three are required and set
 * together by the three-argument constructor.
 */
using System;
using ProtoBuf;

namespace Transport.Messages.Requests.Combat.Actions
{
	[ProtoContract]
	public class CombatMoveRequestMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public Int32 Round { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public Int32 X { get; set; }

		[ProtoMember(3, IsRequired = true)]
		public Int32 Y { get; set; }

		public CombatMoveRequestMessage() { }
		public CombatMoveRequestMessage(Int32 round, Int32 x, Int32 y)
		{
			Round = round;
			X = x;
			Y = y;
		}
	}
}
