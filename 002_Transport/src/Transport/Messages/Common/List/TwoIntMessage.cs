/*
 * Two ints carried as protobuf varint fields 1 and 2.
 */
using System;
using ProtoBuf;

namespace Transport.Messages.Common.List
{
	[Serializable]
	[ProtoContract]
	public class TwoIntMessage
	{
		[ProtoMember(1)]
		public int Value1 { get; set; }
		[ProtoMember(2)]
		public int Value2 { get; set; }
	}
}
