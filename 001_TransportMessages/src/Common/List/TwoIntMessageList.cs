/*
 * Sends a list of integer pairs, and the list starts empty, never null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Common.List
{
	[ProtoContract]
	public class TwoIntMessageList
	{
		[ProtoMember(1)]
		public List<TwoIntMessage> Item { get; set; } = new List<TwoIntMessage>();
	}
}
