/*
 * Wraps one integer that may be absent; a null value is simply not written.
 */
using ProtoBuf;

namespace Transport.Messages.Common.Single
{
	[ProtoContract]
	public class OptionalIntMessage
	{
		[ProtoMember(1, IsRequired = false)]
		public int? Value { get; set; }
	}
}
