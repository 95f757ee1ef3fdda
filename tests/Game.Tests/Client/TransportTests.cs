/*
 * Runs the client's TCP transport against a socket listening in this test process. Each test gets
 * a fresh instance. The constructor points the client at the listener, connects, checks the 7-byte
 * ASCII handshake and the connect callback, then writes 90 zero bytes. Callbacks fire on the
 * transport's own thread, so they are queued into a blocking collection that the test drains with
 * a timeout. Dispose tears everything down so the fixed port is free for the next test.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Transport.Messages.Common;
using UnityEngine;
using Xunit;

namespace Game.Tests.Client
{
    // TCP-транспорт клиента против сокета в этом процессе на порту 2000 (порт задан в клиенте, поэтому коллекция "Game").
    [Collection("Game")]
    public sealed class TransportTests : IDisposable
    {
        /// <summary>
        /// GAME_ADDRESS overrides the loopback address for both the listener and the client URLs.
        /// </summary>
        private static readonly string Address = Environment.GetEnvironmentVariable("GAME_ADDRESS") ?? "127.0.0.1";
        private readonly TcpListener _listener = new TcpListener(IPAddress.Parse(Address), SystemConsts.DIRECT_CONNECTION_SERVER_PORT);
        private readonly TcpOwnThreadSocketTransport _transport = new TcpOwnThreadSocketTransport();
        /// <summary>
        /// This queue carries callback results from the transport's thread to the test thread.
        /// </summary>
        private readonly BlockingCollection<object> _events = new BlockingCollection<object>();
        private readonly Socket _server;

        public TransportTests()
        {
            if (VisualPrefabsHolder.Instance == null)
                new GameObject("VisualPrefabsHolder", typeof(VisualPrefabsHolder));
            // Both connection URLs are set so that whichever one the client uses reaches this
            // listener.
            SystemConsts.DIRECT_CONNECTION_URL = SystemConsts.DIRECT_CONNECTION_OFFICE_INTEGRATION_SERVER_URL = Address;
            // ReuseAddress lets the next test bind the same fixed port right after the previous
            // one stopped its listener.
            _listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _listener.Start();
            // The callbacks are assigned before Connect so that the connect event cannot be
            // missed.
            _transport.ConnectCallback = (success, message) => _events.Add("connect " + success);
            _transport.DisconnectCallback = (error, message) => _events.Add("disconnect " + message);
            _transport.ProcessMessageCallback = (id, callbackId, message) => _events.Add(Tuple.Create(id, callbackId, message));
            _transport.Connect();
            // This blocks until the client connects, so the transport must already be connecting.
            _server = _listener.AcceptSocket();
            Assert.Equal("a_V_1_1", Encoding.ASCII.GetString(Read(7)));
            Assert.Equal("connect True", Next());
            _server.Send(new byte[90]);
        }

        /// <summary>
        /// Receive may return fewer bytes than asked, so it loops until count bytes are in. The 5 s
        /// timeout makes a stalled read throw instead of hanging the test.
        /// </summary>
        private byte[] Read(int count)
        {
            var bytes = new byte[count];
            _server.ReceiveTimeout = 5000;
            for (int read = 0; read < count;)
                read += _server.Receive(bytes, read, count - read, SocketFlags.None);
            return bytes;
        }

        private object Next()
        {
            object next;
            // The wait is up to 5 s for a callback, and the test fails with a message if none
            // arrives.
            Assert.True(_events.TryTake(out next, 5000), "no callback from the transport");
            return next;
        }

        [Fact]
        public void RequestsAreFramedAndAResponseSplitAcrossTwoReadsIsParsed()
        {
            // Both requests are sent before reading, so the checks also cover their order on the
            // wire.
            _transport.SendData(new ChangeMapRequest(5, true) { CallbackId = 42 });
            _transport.SendData(new KeepAliveRequest());
            // id 9, callback 42, длина 4, тело TwoIntMessage(5, 1); затем 0x017A без тела.
            Assert.Equal(new byte[] { 0, 9, 42, 0, 0, 0, 4, 0x08, 5, 0x10, 1 }, Read(11));
            // The keep-alive has callback 0, length 0 and no body, so it is exactly 7 bytes.
            Assert.Equal(new byte[] { 0x01, 0x7A, 0, 0, 0, 0, 0 }, Read(7));

            // Ответ 2 (BooleanStringMessage { true, "ok" }) с callback 7: заголовок и начало тела, затем остаток.
            var frame = new byte[] { 0, 2, 7, 0, 0, 0, 6, 0x08, 1, 0x12, 2, (byte)'o', (byte)'k' };
            _server.Send(frame, 0, 9, SocketFlags.None);
            System.Threading.Thread.Sleep(300);
            _server.Send(frame, 9, frame.Length - 9, SocketFlags.None);

            // This tuple type matches what ProcessMessageCallback queued: id, callback id,
            // message.
            var response = (Tuple<short, byte, object>)Next();
            Assert.Equal(2, response.Item1);
            Assert.Equal(7, response.Item2);
            var message = Assert.IsType<BooleanStringMessage>(response.Item3);
            Assert.True(message.Success);
            Assert.Equal("ok", message.Message);
        }

        [Fact]
        public void BodyLongerThanTheReadBufferDisconnects()
        {
            // Only a header is sent, declaring a body one byte larger than the read buffer; the
            // transport must disconnect without waiting for the body.
            _server.Send(new byte[] { 0, 2, 7 }.Concat(ByteArraysUtils.IntToByteArray(ReadStateObject.BufferSize + 1)).ToArray());

            Assert.Equal("disconnect Response size exceeds read buffer size", Next());
        }

        /// <summary>
        /// Disconnecting first stops the transport before its server socket and the listener go
        /// away.
        /// </summary>
        public void Dispose()
        {
            _transport.Disconnect();
            _server.Close();
            _listener.Stop();
        }
    }
}
