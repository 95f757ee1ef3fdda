/*
 * One long carried as protobuf varint field 1.
 */
using System;
using ProtoBuf;

namespace Transport.Messages.Common.Single
{
	[Serializable]
	[ProtoContract]
	public class SingleLongMessage
	{
		[ProtoMember(1)]
		public long Value { get; set; }
	}
}
