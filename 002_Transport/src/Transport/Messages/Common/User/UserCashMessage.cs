/*
 * Holds six optional amounts, each left out of the output when null; float members use fixed
 * four-byte encoding and int members use varints.
 */
using System;
using ProtoBuf;

namespace Transport.Messages.Common.User
{
	[Serializable]
	[ProtoContract]
	public class UserCashMessage
	{
		/// <summary>
		/// FixedSize makes the float exactly four bytes, matching the Fixed32 header the serializer
		/// writes.
		/// </summary>
		[ProtoMember(1, DataFormat = DataFormat.FixedSize, IsRequired = false)]
		public float? Talls { get; set; }
		[ProtoMember(2, DataFormat = DataFormat.FixedSize, IsRequired = false)]
		public float? Gold { get; set; }
		[ProtoMember(3, IsRequired = false)]
		public int? ArtCrystals { get; set; }
		[ProtoMember(4, DataFormat = DataFormat.FixedSize, IsRequired = false)]
		public float? Warrior { get; set; }
		[ProtoMember(5, IsRequired = false)]
		public int? Trophy { get; set; }
		[ProtoMember(6, IsRequired = false)]
		public int? Relicts { get; set; }
	}
}
