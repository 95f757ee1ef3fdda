/*
 * Price entry keyed by a required integer. Three optional float amounts and three optional integer
 * amounts are each sent only when set.
 */
using System;
using ProtoBuf;

namespace Transport.Messages.Responses.System
{
	[ProtoContract]
	public class SystemPriceResponseMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public Int32 Key { get; set; }

		/// <summary>
		/// Single values are written as fixed 32-bit fields, so each set price costs five bytes on
		/// the wire regardless of its magnitude.
		/// </summary>
		[ProtoMember(2, IsRequired = false)]
		public Single? Talls { get; set; }

		[ProtoMember(3, IsRequired = false)]
		public Single? Gold { get; set; }

		[ProtoMember(4, IsRequired = false)]
		public Single? Warrior { get; set; }

		[ProtoMember(5, IsRequired = false)]
		public int? Relict { get; set; }

		[ProtoMember(6, IsRequired = false)]
		public int? Trophy { get; set; }

		[ProtoMember(7, IsRequired = false)]
		public int? Crystal { get; set; }

		public SystemPriceResponseMessage() { }

		public SystemPriceResponseMessage(Int32 key)
		{
			Key = key;
		}
	}
}
