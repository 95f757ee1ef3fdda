/*
 * Carries one item shown in a dialog as a protobuf-net contract, with four members that are always
 * written and five nullable members that are sent only when they are set.
 */
using ProtoBuf;

namespace Transport.Messages.Common.Descriptions.Dialogs
{
	[ProtoContract]
	public class DialogDescriptionItemMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public int Id { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public int ItemType { get; set; }

		[ProtoMember(3, IsRequired = true)]
		public double Value { get; set; }

        [ProtoMember(4, IsRequired = true)]
        public string Image { get; set; } 

		/// <summary>
		/// Members 5 to 9 are nullable and optional, so a null value is left off the wire and reads
		/// back as null.
		/// </summary>
		[ProtoMember(5, IsRequired = false)]
		public int? Frame { get; set; }

        [ProtoMember(6, IsRequired = false)]
        public int? Thingsubtype { get; set; }

        [ProtoMember(7, IsRequired = false)]
        public int? Thinglevel { get; set; }

        [ProtoMember(8, IsRequired = false)]
        public int? InventoryId { get; set; }

        [ProtoMember(9, IsRequired = false)]
        public int? SlotId { get; set; }

        public DialogDescriptionItemMessage()
        {}

		/// <summary>
		/// Fills only the four required members; Frame, Thingsubtype, Thinglevel, InventoryId and
		/// SlotId stay null until they are set.
		/// </summary>
		public DialogDescriptionItemMessage(int id, int itemType, double value, string image)
		{
			Id = id;
			ItemType = itemType;
			Value = value;
			Image = image;
		}
	}
}
