/*
 * One int as field 1, zigzag-encoded so small negatives stay short.
 */
using System;
using ProtoBuf;

namespace Transport.Messages.Common.Single
{
	[Serializable]
	[ProtoContract]
	public class SingleSignIntMessage
	{
		[ProtoMember(1, DataFormat = DataFormat.ZigZag)]
		public int Value { get; set; }
	}
}
