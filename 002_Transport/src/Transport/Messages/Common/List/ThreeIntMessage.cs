using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Common.List
{
	/// <summary>
	/// Each of the three fields is written unconditionally, so zeros still occupy bytes.
	/// </summary>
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

	/// <summary>
	/// Each item is written as a length-delimited sub-message under field 1.
	/// </summary>
	[Serializable]
	[ProtoContract]
	public class ThreeIntMessageList
	{
		[ProtoMember(1)]
		public List<ThreeIntMessage> Item { get; set; }
	}
}
