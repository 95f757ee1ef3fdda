/*
 * Reports a root position and a current position, plus a list of completed entries held as 64-bit
 * values.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Responses.Newmap
{
	[ProtoContract]
	public class GlobalPositionResponseMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public int RootPosition { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public int Position { get; set; }

		[ProtoMember(3)]
		public List<long> Completed { get; set; } = new List<long>();

        public GlobalPositionResponseMessage()
        {}

		/// <summary>
		/// Sets only the two positions and leaves Completed empty for the caller to fill.
		/// </summary>
		public GlobalPositionResponseMessage(int rootPosition, int position)
		{
			RootPosition = rootPosition;
			Position = position;
		}
	}
}
