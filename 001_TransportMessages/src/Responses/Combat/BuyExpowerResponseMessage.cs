/*
 * Response carrying a required integer value and an optional error string that is sent only when
 * non-null.
 */
using System;
using ProtoBuf;

namespace Transport.Messages.Responses.Combat
{
	[ProtoContract]
	public class BuyExpowerResponseMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public Int32 Value { get; set; }

		[ProtoMember(2, IsRequired = false)]
		public string Error { get; set; }

		public BuyExpowerResponseMessage()
		{
		}

		public BuyExpowerResponseMessage(Int32 value)
		{
			Value = value;
		}
	}
}
