/*
 * Requests a repartition, with a required gold flag and an optional race.
 */
using ProtoBuf;

namespace Transport.Messages.Requests.User
{
	[ProtoContract]
	public class RepartitionRequestMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public bool Gold { get; set; }

		[ProtoMember(2, IsRequired = false)]
		public int? Race { get; set;}

        public RepartitionRequestMessage()
        {}

		/// <summary>
		/// Race stays null here, so it is left off the wire unless it is set afterwards.
		/// </summary>
		public RepartitionRequestMessage(bool gold)
		{
			Gold = gold;
		}
	}
}
