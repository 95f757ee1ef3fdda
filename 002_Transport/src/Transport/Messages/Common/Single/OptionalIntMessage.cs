/*
 * One optional int, left out of the output when null.
 */
using System;
using ProtoBuf;

namespace Transport.Messages.Common.Single
{
	[Serializable]
	[ProtoContract]
	public class OptionalIntMessage
	{
		[ProtoMember(1, IsRequired = false)]
		public int? Value { get; set; }
	}
}
