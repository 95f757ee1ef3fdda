/*
 * Response listing the tab ids available for one window. The window id is required.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Responses.Things.Thingtabs
{
	[ProtoContract]
	public class ThingTypeTabsResponseMessage
	{
		[ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
		public Int32 WindowId { get; set; }

		/// <summary>
		/// The member is not marked packed, so each id is written as its own tagged varint. An
		/// empty list writes nothing and reads back as empty.
		/// </summary>
		[ProtoMember(2)]
		public List<Int32> TabIds { get; set; } = new List<Int32>();

		public ThingTypeTabsResponseMessage() { }
		public ThingTypeTabsResponseMessage(Int32 windowId)
		{
			WindowId = windowId;
		}
	}
}
