/*
 * Teleport notice giving the moved user's id and the destination X/Y. All three are required.
 */
using System;
using ProtoBuf;

namespace Transport.Messages.Responses.Combat
{
	[ProtoContract]
	public class TeleportResponseMessage
	{
		/// <summary>
		/// A negative user id is still encoded, using ten bytes as a plain varint.
		/// </summary>
		[ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
		public Int32 UserId { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public Int32 X { get; set; }

		[ProtoMember(3, IsRequired = true)]
		public Int32 Y { get; set; }

		public TeleportResponseMessage() { }

		public TeleportResponseMessage(int userId, int x, int y)
		{
			UserId = userId;
			X = x;
			Y = y;
		}
	}
}
