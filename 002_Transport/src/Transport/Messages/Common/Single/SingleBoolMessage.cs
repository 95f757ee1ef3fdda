/*
 * One boolean as protobuf field 1, written even when false.
 */
using System;
using ProtoBuf;

namespace Transport.Messages.Common.Single
{
	[Serializable]
	[ProtoContract]
	public class SingleBoolMessage
	{
		[ProtoMember(1)]
		public bool Value { get; set; }
	}
}
