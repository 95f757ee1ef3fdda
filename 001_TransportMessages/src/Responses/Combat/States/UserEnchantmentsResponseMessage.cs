/*
 * Enchantment list for one user. Each item describes a state with its type, highlighting and
 * duration, and holds its own list of sources pairing the casting user with a power value. The
 * nesting is three levels deep: response, items, sources.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Responses.Combat.States
{
	[ProtoContract]
	public class UserEnchantmentsResponseMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public Int32 UserId { get; set; }

		/// <summary>
		/// The list starts out empty, so a user with no enchantments reads back an empty list, not
		/// null.
		/// </summary>
		[ProtoMember(2)]
		public List<UserEnchantmentsResponseItem> Items { get; set; } = new List<UserEnchantmentsResponseItem>();

		public UserEnchantmentsResponseMessage() { }

		public UserEnchantmentsResponseMessage(Int32 userId)
		{
			UserId = userId;
		}
	}

	[ProtoContract]
	public class UserEnchantmentsResponseItem
	{
		[ProtoMember(1, IsRequired = true)]
		public Int32 StateId { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public Int32 StateType { get; set; }

		[ProtoMember(3, IsRequired = true)]
		public Int32 Highlighting { get; set; }

		[ProtoMember(4, IsRequired = true)]
		public Int32 Duration { get; set; }

		/// <summary>
		/// Each item owns a separate list, also initialized empty, so sources from different states
		/// never share storage.
		/// </summary>
		[ProtoMember(5)]
		public List<UserEnchantmentsResponseSource> Sources { get; set; } = new List<UserEnchantmentsResponseSource>();

		public UserEnchantmentsResponseItem() { }

		public UserEnchantmentsResponseItem(Int32 stateId, Int32 stateType, Int32 highlighting, Int32 duration)
		{
			StateId = stateId;
			StateType = stateType;
			Highlighting = highlighting;
			Duration = duration;
		}
	}

	[ProtoContract]
	public class UserEnchantmentsResponseSource
	{
		/// <summary>
		/// A negative source id is accepted and encoded as a ten-byte varint.
		/// </summary>
		[ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
		public Int32 SourceUserId { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public Int32 Power { get; set; }

		public UserEnchantmentsResponseSource() { }

		public UserEnchantmentsResponseSource(Int32 sourceUserId, Int32 power)
		{
			SourceUserId = sourceUserId;
			Power = power;
		}
	}
}
