/*
 * Response listing a player's characters, with a required flag for whether new ones may be
 * created. Each item carries four required fields set by its constructor and three nullable fields
 * that are sent only when set.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Responses.Authentication
{
	[ProtoContract]
	public class AvailableCharactersResponseMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public Boolean CanCreateNewCharacters { get; set; }

		/// <summary>
		/// The list starts out empty, so a response with no characters still gives a non-null Items
		/// after reading.
		/// </summary>
		[ProtoMember(2)]
		public List<AvailableCharactersResponseMessageItem> Items { get; set; } = new List<AvailableCharactersResponseMessageItem>();

		public AvailableCharactersResponseMessage() { }

		public AvailableCharactersResponseMessage(Boolean canCreateNewCharacters)
		{
			CanCreateNewCharacters = canCreateNewCharacters;
		}
	}

	[ProtoContract]
	public class AvailableCharactersResponseMessageItem
	{
		[ProtoMember(1, IsRequired = true)]
		public Int32 UserId { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public String Login { get; set; }

		[ProtoMember(3, IsRequired = true)]
		public String Avatar { get; set; }

		[ProtoMember(4, IsRequired = true)]
		public Int32 Level { get; set; }

		/// <summary>
		/// ClassId, LastEnterTime and Banned are not set by any constructor here. They remain null,
		/// and so off the wire, unless assigned.
		/// </summary>
		[ProtoMember(5, IsRequired = false)]
		public int? ClassId { get; set; }

		/// <summary>
		/// A long field is written as a 64-bit varint, so large values such as millisecond counts
		/// are encoded without truncation.
		/// </summary>
		[ProtoMember(6, IsRequired = false)]
		public long? LastEnterTime { get; set; }

		[ProtoMember(7, IsRequired = false)]
		public bool? Banned { get; set; }

		public AvailableCharactersResponseMessageItem() { }

		public AvailableCharactersResponseMessageItem(Int32 userId, String login, String avatar, Int32 level)
		{
			UserId = userId;
			Login = login;
			Avatar = avatar;
			Level = level;
		}
	}
}
