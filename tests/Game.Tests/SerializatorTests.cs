/*
 * Round-trips authentication responses through PBSerializator, reading them back by the requested
 * type as the client does. The checks cover nested item lists, unset nullable fields and a stream
 * that carries a field the message does not declare.
 */
using System.IO;
using ProtoBuf;
using Transport.Messages.Responses.Authentication;
using Xunit;

namespace Game.Tests
{
    // Ответы читаются так же, как клиент читает кадр: по типу из ResponseMap через PBSerializator.
    public class SerializatorTests
    {
        private static readonly PBSerializator.PBSerializator Serializator = new PBSerializator.PBSerializator();

        /// <summary>
        /// The stream is rewound to position 0 after writing so that Deserialize reads from the
        /// start. Without that it would begin at the end and read nothing.
        /// </summary>
        private static T RoundTrip<T>(object message)
        {
            var stream = new MemoryStream();
            Serializator.Serialize(stream, message);
            stream.Position = 0;
            return (T)Serializator.Deserialize(stream, null, typeof(T));
        }

        [Fact]
        public void NestedListsComeBackByType()
        {
            var message = new AvailableCharactersResponseMessage(true);
            message.Items.Add(new AvailableCharactersResponseMessageItem(7, "Hero", "a1", 3) { ClassId = 2 });
            message.Items.Add(new AvailableCharactersResponseMessageItem(8, "Mage", "a2", 12) { Banned = true });

            var read = RoundTrip<AvailableCharactersResponseMessage>(message);

            Assert.True(read.CanCreateNewCharacters);
            Assert.Equal(new[] { "Hero", "Mage" }, read.Items.ConvertAll(i => i.Login));
            Assert.Equal(2, read.Items[0].ClassId);
            // Banned was never set on the first item and comes back null rather than false, so
            // unset stays distinct from false after the round trip.
            Assert.Null(read.Items[0].Banned);
            Assert.True(read.Items[1].Banned);
            Assert.Equal(12, read.Items[1].Level);
        }

        [Fact]
        public void UnknownFieldIsSkipped()
        {
            var stream = new MemoryStream();
            using (var writer = new ProtoWriter(stream, Serializator, null))
            {
                // Field 9 is written first and is not one the response reads. Deserializing must
                // skip its string payload and still read field 1 into CanCreateNewCharacters.
                ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                ProtoWriter.WriteString("later field", writer);
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(true, writer);
            }
            stream.Position = 0;

            var read = (AvailableCharactersResponseMessage)Serializator.Deserialize(stream, null, typeof(AvailableCharactersResponseMessage));

            Assert.True(read.CanCreateNewCharacters);
            // With no item fields in the stream, Items comes back as an empty list rather than
            // null.
            Assert.Empty(read.Items);
        }
    }
}
