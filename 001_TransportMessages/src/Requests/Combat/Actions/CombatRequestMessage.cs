/*
 * Combat-round request made of the round number, an optional block set and a list of kicks. Each
 * kick names an action type and a target, and may add an optional body part and spell id.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Requests.Combat.Actions
{
	[ProtoContract]
	public class CombatRequestMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public Int32 RoundNum { get; set; }

		/// <summary>
		/// A null Blocks omits tag 2 entirely, so receivers must handle a missing block set.
		/// </summary>
		[ProtoMember(2, IsRequired = false)]
		public BlocksMessage Blocks { get; set; }

		/// <summary>
		/// The list starts out empty, so a round with no kicks deserializes to an empty list rather
		/// than null.
		/// </summary>
		[ProtoMember(3)]
		public List<KickMessage> Kicks { get; set; } = new List<KickMessage>();

		public CombatRequestMessage() { }
		public CombatRequestMessage(Int32 roundNum)
		{
			RoundNum = roundNum;
		}
	}

	[ProtoContract]
	public class BlocksMessage
	{
		/// <summary>
		/// Each block slot is independent: only the slots that are set are written, and the rest
		/// read back as null.
		/// </summary>
		[ProtoMember(1, IsRequired = false)]
		public int? Blockbody { get; set; }

		[ProtoMember(2, IsRequired = false)]
		public int? Blockhead { get; set; }

		[ProtoMember(3, IsRequired = false)]
		public int? Blocklefthand { get; set; }

		[ProtoMember(4, IsRequired = false)]
		public int? Blockrighthand { get; set; }

		[ProtoMember(5, IsRequired = false)]
		public int? Blocklegs { get; set; }
	}

	[ProtoContract]
	public class KickMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public int ActionType { get; set; }

		/// <summary>
		/// This is a plain varint, so a negative target such as -1 is encoded in ten bytes.
		/// </summary>
		[ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
		public int Target { get; set; }

		[ProtoMember(3, IsRequired = false)]
		public int? TargetBody { get; set; }

		[ProtoMember(4, IsRequired = false)]
		public int? SpellId { get; set; }

		public KickMessage() { }

		public KickMessage(int actionType, int target)
		{
			ActionType = actionType;
			Target = target;
		}
	}
}
