/*
 * One int carried as protobuf varint field 1.
 */
using System;
using ProtoBuf;

namespace Transport.Messages.Common.Single
{
	[Serializable]
	[ProtoContract]
	public class SingleIntMessage
	{
		[ProtoMember(1)]
		public int Value { get; set; }
	}
}
