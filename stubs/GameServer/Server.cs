// Stand-in for the game server and the update server: starts both on loopback; usable in-process by tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// One request as the server decoded it.
    /// </summary>
    public class ReceivedRequest
    {
        public short Id;
        public byte CallbackId;
        public object Body;
    }

    public class Server
    {
        public const int GAME_PORT = 2000;
        private const string HANDSHAKE = "a_V_1_1";
        private const int PREAMBLE_SIZE = 90;

        private readonly PBSerializator.PBSerializator _serializator = new PBSerializator.PBSerializator();
        private readonly List<Session> _sessions = new List<Session>();
        private readonly List<ReceivedRequest> _received = new List<ReceivedRequest>();
        private TcpListener _listener;
        private UpdateServer _updateServer;
        private volatile bool _stopped;

        public Game Game { get; private set; }

        /// <summary>
        /// Port the update server listens on, 0 when it is not started.
        /// </summary>
        public int UpdatePort { get { return _updateServer != null ? _updateServer.Port : 0; } }

        public UpdateServer UpdateServer { get { return _updateServer; } }

        /// <summary>
        /// Starts the game server on address:gamePort (a loopback address) with the world from worldFile (default: world.json
        /// beside the program) and, when dataDir is given, the update server on 127.0.0.1:updatePort (0 picks
        /// a free port).
        /// </summary>
        public static Server Start(int gamePort = GAME_PORT, string dataDir = null, int updatePort = 0, string worldFile = null, string address = "127.0.0.1")
        {
            var server = new Server();
            server.Game = new Game(World.Load(worldFile ?? Path.Combine(AppContext.BaseDirectory, "world.json")), server);
            server._listener = new TcpListener(IPAddress.Parse(address), gamePort);
            server._listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            server._listener.Start();
            new Thread(server.AcceptLoop) { IsBackground = true, Name = "GameServer" }.Start();
            if (dataDir != null)
                server._updateServer = UpdateServer.Start(dataDir, updatePort);
            return server;
        }

        public void Stop()
        {
            _stopped = true;
            _listener.Stop();
            lock (_sessions)
                foreach (var session in _sessions.ToList())
                    session.Close();
            if (_updateServer != null)
                _updateServer.Stop();
        }

        /// <summary>
        /// Sends a message unasked to every logged-in player (server messages, chat from elsewhere).
        /// </summary>
        public void Push(short id, object message)
        {
            foreach (var session in Sessions().Where(x => x.Character != null))
                session.Send(id, message);
        }

        /// <summary>
        /// Closes every client connection; the listeners stay up.
        /// </summary>
        public void DropConnections()
        {
            foreach (var session in Sessions())
                session.Close();
        }

        /// <summary>
        /// Requests received so far, in order.
        /// </summary>
        public List<ReceivedRequest> Received()
        {
            lock (_received)
                return _received.ToList();
        }

        internal IList<Session> Sessions()
        {
            lock (_sessions)
                return _sessions.ToList();
        }

        private void AcceptLoop()
        {
            while (!_stopped)
            {
                try
                {
                    var client = _listener.AcceptTcpClient();
                    var session = new Session(this, client);
                    lock (_sessions)
                        _sessions.Add(session);
                    new Thread(() => Run(session)) { IsBackground = true, Name = "GameSession" }.Start();
                }
                catch (Exception)
                {
                    if (!_stopped)
                        Thread.Sleep(10);
                }
            }
        }

        private void Run(Session session)
        {
            try
            {
                var stream = session.Stream;
                var handshake = ReadExactly(stream, HANDSHAKE.Length);
                if (handshake == null || Encoding.ASCII.GetString(handshake) != HANDSHAKE)
                    return;
                var preamble = Encoding.ASCII.GetBytes("<stand-in game server>".PadRight(PREAMBLE_SIZE));
                session.Write(preamble);
                while (!_stopped)
                {
                    var header = ReadExactly(stream, 7);
                    if (header == null)
                        return;
                    var id = (short)((header[0] << 8) | header[1]);
                    var callbackId = header[2];
                    var length = (header[3] << 24) | (header[4] << 16) | (header[5] << 8) | header[6];
                    var body = length > 0 ? ReadExactly(stream, length) : new byte[0];
                    if (body == null)
                        return;
                    object message = null;
                    var type = Requests.TypeById(id);
                    if (type != null)
                        message = _serializator.Deserialize(new MemoryStream(body), null, type);
                    lock (_received)
                        _received.Add(new ReceivedRequest { Id = id, CallbackId = callbackId, Body = message });
                    Game.Handle(session, id, callbackId, message);
                }
            }
            catch (Exception ex)
            {
                if (!_stopped && !(ex is IOException) && !(ex is ObjectDisposedException))
                    Console.Error.WriteLine("game server: " + ex);
            }
            finally
            {
                session.Close();
                lock (_sessions)
                    _sessions.Remove(session);
                Game.Disconnected(session);
            }
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            var read = 0;
            while (read < count)
            {
                var n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                    return null;
                read += n;
            }
            return buffer;
        }

        /// <summary>
        /// A frame: big-endian short id, callback id, big-endian int length, protobuf body. A message that
        /// serializes to nothing gets an unknown field, which the client skips, so it does not arrive as null.
        /// </summary>
        internal byte[] Frame(short id, byte callbackId, object message)
        {
            var body = new MemoryStream();
            if (message != null)
            {
                _serializator.Serialize(body, message);
                if (body.Length == 0 && !(message is Transport.Messages.Common.EmptyMessage))
                    body.Write(new byte[] { 0x78, 0x00 }, 0, 2);
            }
            var frame = new byte[7 + body.Length];
            frame[0] = (byte)(id >> 8);
            frame[1] = (byte)id;
            frame[2] = callbackId;
            var length = (int)body.Length;
            frame[3] = (byte)(length >> 24);
            frame[4] = (byte)(length >> 16);
            frame[5] = (byte)(length >> 8);
            frame[6] = (byte)length;
            body.ToArray().CopyTo(frame, 7);
            return frame;
        }
    }

    /// <summary>
    /// One client connection and what the player did in it.
    /// </summary>
    public class Session
    {
        private readonly Server _server;
        private readonly TcpClient _client;

        public Account Account;
        public Character Character;
        public Combat Combat;
        public Location Location;

        public Session(Server server, TcpClient client)
        {
            _server = server;
            _client = client;
            _client.NoDelay = true;
            Stream = client.GetStream();
        }

        public NetworkStream Stream { get; private set; }

        public void Send(short id, object message, byte callbackId = 0)
        {
            Write(_server.Frame(id, callbackId, message));
        }

        internal void Write(byte[] bytes)
        {
            try
            {
                lock (this)
                    Stream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception)
            {
                Close();
            }
        }

        public void Close()
        {
            try
            {
                _client.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
