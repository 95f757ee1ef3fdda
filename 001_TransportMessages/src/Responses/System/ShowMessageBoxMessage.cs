/*
 * Instruction to show a dialog, made of a required box type, caption and message text, all set by
 * the three-argument constructor.
 */
using ProtoBuf;
using System;

namespace Transport.Messages.Responses.System
{
	[ProtoContract]
	public class ShowMessageBoxMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public Int32 MessageBoxType { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public String Caption { get; set; }

		[ProtoMember(3, IsRequired = true)]
		public String Message { get; set; }

		public ShowMessageBoxMessage() { }
		public ShowMessageBoxMessage(int messageBoxType, string caption, string message)
		{
			MessageBoxType = messageBoxType;
			Caption = caption;
			Message = message;
		}
	}
}
