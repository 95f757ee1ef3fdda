/*
 * Request whose only field is an optional window id, so a null id serializes to zero bytes.
 */
using ProtoBuf;

namespace Transport.Messages.Requests.Things.Thingtabs
{
	[ProtoContract]
	public class GetThingsTabsByLocationRequestMessage
	{
		[ProtoMember(1, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
		public int? WindowId { get; set; }
	}
}
