/*
 * Returns a location as an XML string, together with a flag saying whether it is delayed.
 */
using ProtoBuf;

namespace Transport.Messages.Responses.Locations
{
    [ProtoContract]
    public class LocationResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public string LocationXml { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public bool Delayed { get; set; }

        public LocationResponseMessage()
        { }

        /// <summary>
        /// Nothing here checks locationXml for null or parses it; the string is stored as given.
        /// </summary>
        public LocationResponseMessage(string locationXml, bool delayed)
        {
            LocationXml = locationXml;
            Delayed = delayed;
        }
    }
}
