/*
 * Holds TwoIntMessage items, each encoded as a repeated field-1 entry.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Common.List
{
	[Serializable]
	[ProtoContract]
	public class TwoIntMessageList
	{
		[ProtoMember(1)]
		public List<TwoIntMessage> Item { get; set; }
	}
}
