/*
 * Time-unit refresh holding the current movement and action units and the maximum. All three are
 * required and set together by the constructor.
 */
using System;
using ProtoBuf;

namespace Transport.Messages.Responses.Combat
{
	[ProtoContract]
	public class RefreshTimeUnitsResponseMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public Int32 MovementTimeUnits { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public Int32 ActionTimeUnits { get; set; }

		[ProtoMember(3, IsRequired = true)]
		public Int32 MaxTimeUnits { get; set; }

		public RefreshTimeUnitsResponseMessage()
		{
		}

		public RefreshTimeUnitsResponseMessage(Int32 movementTimeUnits, Int32 actionTimeUnits, Int32 maxTimeUnits)
		{
			MovementTimeUnits = movementTimeUnits;
			ActionTimeUnits = actionTimeUnits;
			MaxTimeUnits = maxTimeUnits;
		}
	}
}
