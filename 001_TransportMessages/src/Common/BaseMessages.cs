/*
 * Protobuf payloads shared across requests and responses: a success flag that is always written,
 * with optional text that is sent only when set, and a contract with no members that serializes to
 * zero bytes.
 */
using System;
using ProtoBuf;

namespace Transport.Messages.Common
{
	[ProtoContract]
	public class BooleanStringMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public Boolean Success { get; set; }

		[ProtoMember(2, IsRequired = false)]
		public String Message { get; set; }

		public BooleanStringMessage()
		{
		}

		public BooleanStringMessage(Boolean success)
		{
			Success = success;
		}
	}
	
	[ProtoContract]
	public class EmptyMessage
	{
		public EmptyMessage()
		{
		}
	}
}
