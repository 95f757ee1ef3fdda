/*
 * Request for the contents of one thing tab, with an optional window id that is written only when
 * set.
 */
using System;
using ProtoBuf;

namespace Transport.Messages.Requests.Things.Thingtabs
{
	[ProtoContract]
	public class GetTabContentRequestMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public Int32 TabNumber { get; set; }

		/// <summary>
		/// If this is null the field is omitted; a set negative value costs ten bytes as a plain
		/// varint.
		/// </summary>
		[ProtoMember(2, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		public int? WindowId { get; set; }

		public GetTabContentRequestMessage() { }
		public GetTabContentRequestMessage(Int32 tabNumber)
		{
			TabNumber = tabNumber;
		}
	}
}
