/*
 * One string as field 1; a null value is left out.
 */
using System;
using ProtoBuf;

namespace Transport.Messages.Common
{
	[Serializable]
	[ProtoContract]
	public class TextMessage
	{
		[ProtoMember(1)]
		public string Value { get; set; }
	}
}
