/*
 * Carries a list of ints under protobuf field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Common.List
{
	[Serializable]
	[ProtoContract]
	public class ListIntMessage
	{
		[ProtoMember(1)]
		public List<int> Value { get; set; }
	}
}
