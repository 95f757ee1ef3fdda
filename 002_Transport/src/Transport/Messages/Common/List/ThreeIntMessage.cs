/*
 * Three ints under protobuf fields 1, 2 and 3, written even when zero.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Common.List
{
	[Serializable]
	[ProtoContract]
	public class ThreeIntMessage
	{
		[ProtoMember(1)]
		public int Value1 { get; set; }
		[ProtoMember(2)]
		public int Value2 { get; set; }
		[ProtoMember(3)]
		public int Value3 { get; set; }
	}
}
