/*
 * Connects on a thread of its own, which then stays in a blocking receive loop. The loop splits
 * the byte stream into a fixed header (response id, callback id, body size) and an optional
 * protobuf body, and passes each decoded response to ProcessMessageCallback. Sends run on the
 * caller's thread and are serialized by _sendLock. _socket and _connected are shared by the
 * reader, senders and Disconnect. InternalDisconnect clears both and reports through
 * DisconnectCallback, with _connected deciding whether a failure is still worth reporting.
 */
using System;
using System.IO;
using System.Net.WebSockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// Транспорт через WebSocket прокси (SystemConsts.PROXY_CONNECTION_URL), если прямое TCP подключение не удалось.
/// Кадры те же, что и у TCP транспорта; каждый запрос уходит отдельным бинарным сообщением.
/// </summary>
public class WebSocketTransport : BaseTransport
{
    private readonly PBSerializator.PBSerializator _pbSerializator = new PBSerializator.PBSerializator();

    /// <summary>
    /// ClientWebSocket allows only one send at a time, so concurrent SendData calls wait here.
    /// </summary>
    private readonly object _sendLock = new object();

    /// <summary>
    /// Volatile because the reader, senders and Disconnect read and swap it without a lock.
    /// </summary>
    private volatile ClientWebSocket _socket;

    private volatile bool _connected;

    public override void Connect()
    {
        // Returns at once; the result arrives through ConnectCallback on the new thread, which
        // then becomes the reader.
        new Thread(AsyncConnect).Start();
    }

    private void AsyncConnect()
    {
        var socket = new ClientWebSocket();
        // Stored before the handshake so CloseSocket can abort a connect that is still pending.
        _socket = socket;
        try
        {
            socket.ConnectAsync(new Uri(SystemConsts.PROXY_CONNECTION_URL), CancellationToken.None).Wait();
        }
        catch (Exception ex)
        {
            Debug.Log("Exception in websocket connect " + ex);
            // _connected was never set, so only ConnectCallback(false, innermost message) reports
            // this failure.
            CloseSocket();
            if (ConnectCallback != null)
                ConnectCallback(false, ex.GetBaseException().Message);
            return;
        }

        if (ConnectCallback != null)
            ConnectCallback(true, string.Empty);
        _connected = true;
        DoRead(socket);
    }

    private void DoRead(ClientWebSocket socket)
    {
        // Each receive appends after the Readed bytes already held, and each parsed part advances
        // CurrentIndex by NeedRead.
        var state = new ReadStateObject();
        state.InitializeSystem();
        try
        {
            while (true)
            {
                var result = socket.ReceiveAsync(new ArraySegment<byte>(state.Message, state.Readed,
                                                     ReadStateObject.BufferSize - state.Readed), CancellationToken.None).Result;
                if (result.MessageType == WebSocketMessageType.Close)
                    break;
                state.Readed = result.Count;

                // A header either starts a body read or, if its size is zero, dispatches a
                // body-less response; a body dispatches its response and returns to expecting a
                // header.
                while (state.IsComplite())
                {
                    var b = state.Message;
                    if (state.ReadType == ReadStateObject.RType.System)
                    {
                        var responseId = ByteArraysUtils.ByteArrayToShort(b, state.CurrentIndex);
                        var callbackId = b[state.CurrentIndex + ConnectionConsts.RESPONSEID_SIZE];
                        // Layout: a short response id, one callback-id byte, then the int body
                        // length.
                        var messageSize = ByteArraysUtils.ByteArrayToInt(b, state.CurrentIndex + ConnectionConsts.RESPONSEID_SIZE + ConnectionConsts.CAllBACKID_SIZE);
                        state.CurrentIndex += state.NeedRead;
                        // A body larger than the whole buffer could never complete, so the
                        // connection is dropped.
                        if (messageSize > ReadStateObject.BufferSize)
                        {
                            if (_connected)
                                InternalDisconnect(true, "Response size exceeds read buffer size");
                            return;
                        }
                        if (messageSize > 0)
                        {
                            state.InitializeMessage(responseId, callbackId, messageSize);
                            // continue re-checks IsComplite for the body just awaited and skips
                            // the InitializeSystem reset below.
                            continue;
                        }
                        if (ResponseMap.GetTypeById(responseId) != null)
                            ProcessMessageCallback(responseId, callbackId, null);
                        else
                            Debug.LogWarning("Unknown response " + responseId);
                    }
                    else
                    {
                        var type = ResponseMap.GetTypeById(state.ResponseId);
                        // Errors in one response are logged so the loop goes on; the body is still
                        // skipped below.
                        try
                        {
                            if (type != null)
                                ProcessMessageCallback(state.ResponseId, state.CallbackId,
                                    _pbSerializator.Deserialize(new MemoryStream(b, state.CurrentIndex, state.NeedRead), null, type));
                            else
                                Debug.LogWarning("Unknown response " + state.ResponseId);
                        }
                        catch (Exception ex)
                        {
                            Debug.LogError("Error handling response " + state.ResponseId);
                            Debug.LogException(ex);
                        }
                        state.CurrentIndex += state.NeedRead;
                    }
                    state.InitializeSystem();
                }

                state.CompactBuffer();
            }
        }
        catch (Exception ex)
        {
            // After Disconnect, _connected is false, so a deliberate close fires no error
            // callback.
            if (_connected)
                InternalDisconnect(true, ex.GetBaseException().Message);
            return;
        }

        if (_connected)
            InternalDisconnect(true, "Socket was closed by server");
    }

    private void CloseSocket()
    {
        // Nulls the field first, so a second caller finds nothing to abort or dispose.
        var socket = _socket;
        _socket = null;
        if (socket != null)
        {
            socket.Abort();
            socket.Dispose();
        }
    }

    private void InternalDisconnect(bool disconnectByError, string errorMessage)
    {
        // Cleared before closing, so the reader's resulting failure stays silent.
        _connected = false;
        CloseSocket();
        if (DisconnectCallback != null)
            DisconnectCallback(disconnectByError, errorMessage);
    }

    public override bool IsConnected()
    {
        var socket = _socket;
        // Reads the field once, so a concurrent CloseSocket cannot null it between the check and
        // State.
        return (socket != null) && socket.State == WebSocketState.Open;
    }

    public override void SendData(BaseRequest request)
    {
        var socket = _socket;
        if (socket == null)
            return;
        try
        {
            // The frame is built outside the lock; each request goes out as one complete binary
            // message.
            var frame = TcpOwnThreadSocketTransportSenderQueue.CreateFrame(request, _pbSerializator);
            lock (_sendLock)
                socket.SendAsync(new ArraySegment<byte>(frame), WebSocketMessageType.Binary, true, CancellationToken.None).Wait();
        }
        catch (Exception ex)
        {
            Debug.LogError("Exception on send message by webSocketTransport");
            Debug.LogException(ex);
            if (_connected)
                InternalDisconnect(true, ex.GetBaseException().Message);
        }
    }

    public override void Disconnect()
    {
        InternalDisconnect(false, null);
    }
}
