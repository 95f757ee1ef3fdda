/*
 * Spell-cast request with a required spell id and round, plus a list of targets. Each target has a
 * required type and an optional user id or X/Y pair, and each of those is left off the wire when
 * null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Requests.Combat.Actions
{
	[ProtoContract]
	public class CastSpellTargetMessageItem
	{
		[ProtoMember(1, IsRequired = true)]
		public int TargetType { get; set; }

		/// <summary>
		/// The id is written as a plain varint, so a negative value such as -1 still round-trips
		/// but costs ten bytes.
		/// </summary>
		[ProtoMember(2, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		public int? UserId { get; set; }

		[ProtoMember(3, IsRequired = false)]
		public int? X { get; set; }

		[ProtoMember(4, IsRequired = false)]
		public int? Y { get; set; }

		public CastSpellTargetMessageItem() { }

		public CastSpellTargetMessageItem(int targetType)
		{
			TargetType = targetType;
		}
	}

	[ProtoContract]
	public class CastSpellRequestMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public int SpellId { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public int Round { get; set; }

		/// <summary>
		/// The list starts out empty, so readers never see null when no targets arrive. An empty
		/// list writes nothing.
		/// </summary>
		[ProtoMember(3)]
		public List<CastSpellTargetMessageItem> Targets { get; set; } = new List<CastSpellTargetMessageItem>();

		public CastSpellRequestMessage() { }

		public CastSpellRequestMessage(int spellId, int round)
		{
			SpellId = spellId;
			Round = round;
		}
	}
}
