/*
 * Contents of one inventory tab in a window. The response holds things, and each thing holds its
 * own list of inventory entries with quantity and an optional usability value. The tab number and
 * window id are required here, whereas the matching request leaves the window id optional.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Responses.Things.Thingtabs
{
	[ProtoContract]
	public class ThingTabInventoryResponseMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public Int32 TabNumber { get; set; }

		/// <summary>
		/// The window id is required and a plain varint, so a negative id is always written, taking
		/// ten bytes.
		/// </summary>
		[ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
		public Int32 WindowId { get; set; }

		/// <summary>
		/// The list starts out empty, so an empty tab reads back as an empty list rather than null.
		/// </summary>
		[ProtoMember(3)]
		public List<ThingItemMessage> Things { get; set; } = new List<ThingItemMessage>();

		public ThingTabInventoryResponseMessage() { }
		public ThingTabInventoryResponseMessage(Int32 tabNumber, int windowId)
		{
			TabNumber = tabNumber;
			WindowId = windowId;
		}
	}

	[ProtoContract]
	public class ThingItemMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public Int32 ThingId { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public Int32 SubType { get; set; }

		[ProtoMember(3, IsRequired = true)]
		public String Image { get; set; }

		[ProtoMember(4, IsRequired = true)]
		public Int32 Rarity { get; set; }

		[ProtoMember(5, IsRequired = true)]
		public Int32 Level { get; set; }

		/// <summary>
		/// Each thing owns an initialized list, so a thing with no inventory entries deserializes
		/// with Inventories empty.
		/// </summary>
		[ProtoMember(6)]
		public List<InventoryItemMessage> Inventories { get; set; } = new List<InventoryItemMessage>();

		public ThingItemMessage() { }
		public ThingItemMessage(Int32 thingId, Int32 subType, string image, Int32 rarity, Int32 level)
		{
			ThingId = thingId;
			SubType = subType;
			Image = image;
			Rarity = rarity;
			Level = level;
		}
	}

	[ProtoContract]
	public class InventoryItemMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public Int32 InventoryId { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public Int32 Quantity { get; set; }

		/// <summary>
		/// CanUse is never set by a constructor; it stays null, and off the wire, unless assigned.
		/// </summary>
		[ProtoMember(3, IsRequired = false)]
		public int? CanUse { get; set; }

		public InventoryItemMessage() { }
		public InventoryItemMessage(Int32 inventoryId, Int32 quantity)
		{
			InventoryId = inventoryId;
			Quantity = quantity;
		}
	}
}
