/*
 * TCP transport that connects and reads on a thread of its own. Connect starts a thread that
 * resolves the server host, tries each address on port 2000, sends a handshake, reports success
 * through ConnectCallback and then stays in DoRead. DoRead frames incoming bytes as a 90-byte
 * preamble followed by header and body pairs, deserializes each body by response id and hands it
 * to ProcessMessageCallback. Outgoing requests go through a sender queue that shares the socket
 * and reports send exceptions back. Every error path ends in InternalDisconnect, which closes the
 * socket and queue and calls DisconnectCallback.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PBSerializator;
using ProtoBuf.Meta;
using UnityEngine;

public class TcpOwnThreadSocketTransport : BaseTransport
{
    /// <summary>
    /// Static, so closing is serialized across every instance of the transport.
    /// </summary>
    private static readonly object Lockobject = new object();

    private readonly PBSerializator.PBSerializator _pbSerializator = new PBSerializator.PBSerializator();

    /// <summary>
    /// Volatile because the read thread, the sender queue and disconnect calls from other threads
    /// all use it.
    /// </summary>
    private volatile Socket _socket;

    /// <summary>
    ///  Состояния обработки входящих сообщений
    /// </summary>
    private volatile ReadStateObject _readStateObject;

    /// <summary>
    /// Потокобезопасная очередь запросов, посылаемых в сокет
    /// </summary>
    private TcpOwnThreadSocketTransportSenderQueue _senderQueue;

    /// <summary>
    /// True from the successful handshake until InternalDisconnect; error paths in the read loop
    /// report a disconnect only while it is set.
    /// </summary>
    private volatile bool _connected;

    /// <summary>
    /// Returns at once; the outcome arrives through ConnectCallback from the new thread, which then
    /// stays in the read loop.
    /// </summary>
    public override void Connect()
    {
        var asyncConnectThread = new Thread(AsyncConnect);
        asyncConnectThread.Start();
    }

    /// <summary>
    /// Changed only through DirectConnectionStillValid; when false, a finished attempt throws a
    /// timeout and its failure skips ConnectCallback.
    /// </summary>
    private volatile bool _directConnectionStillValid = true;

    private void AsyncConnect()
    {
        // Disposes any previous sender queue and closes any previous socket before the new
        // attempt.
        CloseTcpClient();

        var connectionWaitHandle = new ManualResetEvent(false);

        try
        {
            // Debug builds use the integration server address.
            var url = VisualPrefabsHolder.Instance.IsDebugBuild()
                ? SystemConsts.DIRECT_CONNECTION_OFFICE_INTEGRATION_SERVER_URL
                : SystemConsts.DIRECT_CONNECTION_URL;
            // The resolved addresses are then sorted in ascending order of their numeric
            // AddressFamily value and tried in that order.
            var hostEntry = Dns.GetHostAddresses(url);

            //Приоритет подключения по ipV6
            Array.Sort(hostEntry,
                       (address, ipAddress) => (int) address.AddressFamily - (int) ipAddress.AddressFamily);

            // Created before any socket exists. Each new socket is handed to it, and send errors
            // come back through OnExceptionSendMessage.
            _senderQueue = new TcpOwnThreadSocketTransportSenderQueue(this, connectionWaitHandle, ConnectCallback,
                                                                      _pbSerializator, OnExceptionSendMessage);
            foreach (var ip in hostEntry)
            {
                // Every address is tried on port 2000, and the loop stops at the first socket that
                // connects.
                var endPoint = new IPEndPoint(ip, 2000);
                // Linger is off, and sends time out after 950 ms.
                _socket = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp)
                {
                    LingerState = new LingerOption(false, 0),
                    SendTimeout = 950//Нужен таймаут т.к. при авторизации происходило вечное ожидание на сеньдере при неудачном потключении
                };
                _senderQueue.Socket = _socket;

                try
                {
                    _socket.Connect(endPoint);
                }
                catch (Exception)
                {
                    Debug.Log(String.Format(
                              "Failed direct connect to address {0} ({1}) by {2} protocol", ip, url,
                              (ip.AddressFamily == AddressFamily.InterNetworkV6) ? "IpV6" : "IpV4"));
                    // _socket keeps the closed socket, so if every address fails, the Connected
                    // check below throws and the catch reports the failure.
                    if (_socket != null)
                        _socket.Close();
                    continue;
                }

                Debug.Log(String.Format(
                              "Success direct connect to address {0} ({1}) by {2} protocol", ip, url,
                              (ip.AddressFamily == AddressFamily.InterNetworkV6) ? "IpV6" : "IpV4"));
                break;
            }
            // The wait handle is signalled once the loop ends, whether or not a socket connected;
            // the catch signals it too.
            connectionWaitHandle.Set();

            // Checked after the loop, so an attempt marked as timed out discards even a connected
            // socket.
            if (!_directConnectionStillValid)
                throw new ApplicationException("Direct connection timeout");

            if (!_socket.Connected)
                throw new ApplicationException("Failed direct connect");

            // The handshake goes out before any read; the first bytes read back are the preamble.
            _socket.Send(SystemConsts.DIRECT_CONNECTION_HANDSHAKE_SIGNATURE);

            _readStateObject = new ReadStateObject();
            _readStateObject.InitializeCrossDomain();

            // ConnectCallback runs before _connected is set, and DoRead then blocks this thread
            // until the connection ends.
            if (ConnectCallback != null)
                ConnectCallback(true, string.Empty);

            _connected = true;
            DoRead();
        }
        catch (Exception ex)
        {
            // Every failure, including those thrown above, closes the socket and queue;
            // ConnectCallback is skipped once the attempt was marked as timed out.
            Debug.Log("Exception in connect " + ex);
            try
            {
                connectionWaitHandle.Set();
            }
            catch (Exception) { }
            CloseTcpClient();
            //if server was disconnected, send callback will already called
            if (ConnectCallback != null && _directConnectionStillValid)
            {
                //If socket closed connection error code is null
                var errorMessage = ex.Message;
                // With error code 10038 the message becomes null, so NetworkConnection logs
                // nothing for it.
                var socketException = ex as SocketException;
                if (socketException != null
                    && socketException.ErrorCode == 10038)
                {
                    errorMessage = null;
                }

                ConnectCallback(false, errorMessage);
            }
        }
    }

    /// <summary>
    /// Can run from the connect thread, the read thread and callers such as Disconnect. Under the
    /// lock the socket is checked again, shut down only if connected, and always closed and set to
    /// null. Errors are logged, not rethrown.
    /// </summary>
    private void CloseTcpClient()
    {
        try
        {
            if (_senderQueue != null)
            {
                _senderQueue.Dispose();
                _senderQueue = null;
            }

            if (_socket != null)
            {
                //Метод CloseTcpClient может вызваться и из класса NetworkConnection, и из
                //потока, который обслуивает сейдер очереди сообщений. Поэтому обработка очень важного
                //сетевого процесса - прерывание соединения по определенным причинам -
                //подвержна многопоточности и требует, поэтому, дополнительной обработки (для безопасности)
                lock (Lockobject)
                {
                    if (_socket != null)
                    {
                        try
                        {
                            if (_socket.Connected)
                                _socket.Shutdown(SocketShutdown.Both);
                        }
                        catch (Exception)
                        {
                            //ignore
                        }
                        finally
                        {
                            _socket.Close();
                            _socket = null;
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("Exception on close TCP Client");
            Debug.LogException(ex);
        }    
    }

    /// <summary>
    /// Runs on the connect thread until the socket is gone or the connection fails. Each Receive
    /// appends to the free tail of the buffer, complete frames are parsed in place, and the
    /// remainder is moved to the front before the next Receive.
    /// </summary>
    private void DoRead()
    {
        try
        {
            while (_socket != null)
            {
                // Offset is Readed and count is BufferSize minus Readed: with 1,000 bytes held, up
                // to 523,288 more are read after them.
                var readedCount = _socket.Receive(_readStateObject.Message,
                                                  _readStateObject.Readed,
                                                  ReadStateObject.BufferSize - _readStateObject.Readed,
                                                  SocketFlags.None);

                // соединение закрыли
                if (readedCount < 1)
                {
                    // A read of zero bytes means the peer closed the connection.
                    if (_connected)
                        InternalDisconnect(true, "Socket was closed by server");
                    return;
                }

                _readStateObject.Readed = readedCount;

                // One Receive may hold several frames or only part of one, so parsing continues
                // while the current frame is complete.
                while (_readStateObject.IsComplite())
                {
                    switch (_readStateObject.ReadType)
                    {
                        case ReadStateObject.RType.CrossDomain:
                            // The preamble is skipped and header parsing begins.
                            _readStateObject.CurrentIndex += _readStateObject.NeedRead;
                            _readStateObject.InitializeSystem();
                            break;
                        case ReadStateObject.RType.System:
                            var b = _readStateObject.Message;
                            // Header layout: response id, one callback id byte, then message
                            // length, each advancing CurrentIndex by its size constant.
                            var responseId = ByteArraysUtils.ByteArrayToShort(b, _readStateObject.CurrentIndex);
                            _readStateObject.CurrentIndex += ConnectionConsts.RESPONSEID_SIZE;
                            var callbackId = b[_readStateObject.CurrentIndex];
                            _readStateObject.CurrentIndex += ConnectionConsts.CAllBACKID_SIZE;
                            var messageSize = ByteArraysUtils.ByteArrayToInt(b, _readStateObject.CurrentIndex);
                            _readStateObject.CurrentIndex += ConnectionConsts.MESSAGELEN_SIZE;

                            // A body larger than the whole buffer could never be completed, so the
                            // connection is dropped instead.
                            if (messageSize > ReadStateObject.BufferSize)
                            {
                                Debug.LogError("Response " + responseId + " size " + messageSize +
                                               " exceeds read buffer size " + ReadStateObject.BufferSize);
                                if (_connected)
                                    InternalDisconnect(true, "Response size exceeds read buffer size");
                                return;
                            }

                            // A positive size waits for that many body bytes; zero or less means
                            // there is no payload.
                            if (messageSize > 0)
                            {
                                _readStateObject.InitializeMessage(responseId, callbackId, messageSize);
                            }
                            else
                            {
                                // A payloadless message with a known id is passed on at once with
                                // a null message.
                                var type = ResponseMap.GetTypeById(responseId);
                                if (type != null)
                                {
                                    //если сообщение не имеет полезной нагрузки - оно просто оповещение. обрабатываем сразу. Response часто-тные. лучше без промежуточных очередей
                                    ProcessMessageCallback(responseId, callbackId, null);
                                }
                                else
                                {
                                    Debug.LogWarning("Unknown response " + responseId);
                                }
                                _readStateObject.InitializeSystem();
                            }

                            break;
                        case ReadStateObject.RType.Message:
                            try
                            {
                                // The body is deserialized straight from the buffer slice at
                                // CurrentIndex into the type mapped to the response id.
                                var type = ResponseMap.GetTypeById(_readStateObject.ResponseId);
                                if (type != null)
                                {
                                    using (Stream memoryStream = new MemoryStream(_readStateObject.Message,
                                                                                  _readStateObject.CurrentIndex,
                                                                                  _readStateObject.NeedRead))
                                    {
                                        var message = _pbSerializator.Deserialize(memoryStream, null, type);
                                        ProcessMessageCallback(_readStateObject.ResponseId, _readStateObject.CallbackId, message);
                                    }
                                }
                                else
                                {
                                    Debug.LogWarning("Unknown response " + _readStateObject.ResponseId);
                                }
                            }
                            catch(Exception ex)
                            {
                                // Errors from deserialization or the callback are logged, and the
                                // frame is still skipped below so that parsing stays aligned on
                                // the next header.
                                Debug.LogError("Error handling response " + _readStateObject.ResponseId);
                                Debug.LogException(ex);
                            }
                            _readStateObject.CurrentIndex += _readStateObject.NeedRead;
                            _readStateObject.InitializeSystem();
                            break;
                    }
                }

                // компактизируем буфер
                _readStateObject.CompactBuffer();
            }
        }
        catch (SocketException ex)
        {
            // A SocketException with error code 10004 is not logged; any SocketException still
            // reports a disconnect while _connected is set.
            if (ex.ErrorCode != 10004)
                Debug.LogException(ex);

            if (_connected)
                InternalDisconnect(true, ex.Message);
        }
    }

    /// <summary>
    /// _connected is cleared before the socket is closed and the callback runs, so the read
    /// loop's own checks do not report a second disconnect.
    /// </summary>
    private void InternalDisconnect(bool disconnectByError, string errorMessage)
    {
        //NOTICE Сбрасываем состояние до закрытия сокета, чтобы поток чтения не оповестил о дисконнекте повторно
        _connected = false;
        CloseTcpClient();
        // NetworkConnection raises DisconnectEvent only when disconnectByError is true.
        if (DisconnectCallback != null)
            DisconnectCallback(disconnectByError, errorMessage);
    }

    public override bool IsConnected()
    {
        // Reflects the socket's Connected state, which becomes true only after a successful
        // Connect.
        return (_socket != null) && _socket.Connected;
    }

    public override void SendData(BaseRequest request)
    {
        // Requests are dropped when no sender queue exists, which is before a connection attempt
        // or after closing.
        if (_senderQueue != null)
            _senderQueue.EnqueueRequest(request);
    }

    public override void Disconnect()
    {
        // A requested disconnect, reported as not caused by an error.
        InternalDisconnect(false, null);
    }

    private void OnExceptionSendMessage(Exception ex)
    {
        Debug.LogError("Exception on send message by tcpSocketTransport");
        Debug.LogException(ex);

        // A failed send ends the connection as an error disconnect.
        InternalDisconnect(true, ex.Message);
    }

    public bool DirectConnectionStillValid
    {
        // Write-only; setting it to false makes the current attempt end with a timeout.
        set { _directConnectionStillValid = value; }
    }
}
