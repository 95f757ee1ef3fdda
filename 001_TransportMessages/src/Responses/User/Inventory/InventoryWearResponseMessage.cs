/*
 * Worn-inventory response for one user. It holds a list of items, each giving the inventory and
 * thing ids, slot, subtype, rarity, image, skin and level. Every item field is required and set
 * together by the eight-argument constructor.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Responses.User.Inventory
{
	[ProtoContract]
	public class InventoryWearResponseMessage
	{
		/// <summary>
		/// The list uses tag 1 and UserId uses tag 2; readers match fields by tag, not by the order
		/// of declaration.
		/// </summary>
		[ProtoMember(1)]
		public List<InventoryWearResponseMessageItem> Items { get; set; } = new List<InventoryWearResponseMessageItem>();

		[ProtoMember(2, IsRequired = true)]
		public Int32 UserId { get; set; }

		public InventoryWearResponseMessage() { }

		public InventoryWearResponseMessage(Int32 userId)
		{
			UserId = userId;
		}
	}

	[ProtoContract]
	public class InventoryWearResponseMessageItem
	{
		[ProtoMember(1, IsRequired = true)]
		public Int32 InventoryId { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public Int32 ThingId { get; set; }

		[ProtoMember(3, IsRequired = true)]
		public Int32 SlotId { get; set; }

		[ProtoMember(4, IsRequired = true)]
		public Int32 Subtype { get; set; }

		[ProtoMember(5, IsRequired = true)]
		public Int32 Rarity { get; set; }

		[ProtoMember(6, IsRequired = true)]
		public String Image { get; set; }

		/// <summary>
		/// Image and Skin are required strings, so an empty string is still written for them.
		/// </summary>
		[ProtoMember(7, IsRequired = true)]
		public String Skin { get; set; }

		[ProtoMember(8, IsRequired = true)]
		public Int32 Level { get; set; }

		public InventoryWearResponseMessageItem() { }

		/// <summary>
		/// The arguments follow the tag order from 1 to 8. Both string parameters sit between int
		/// parameters, so transposing the adjacent ints would go unnoticed by the compiler.
		/// </summary>
		public InventoryWearResponseMessageItem(Int32 inventoryId, Int32 thingId, Int32 slotId, Int32 subtype, Int32 rarity, String image, String skin, Int32 level)
		{
			InventoryId = inventoryId;
			ThingId = thingId;
			SlotId = slotId;
			Subtype = subtype;
			Rarity = rarity;
			Image = image;
			Skin = skin;
			Level = level;
		}
	}
}
