using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// Очередь запросов TCP транспорта: запросы пишутся в сокет в отдельном потоке, кадр на запрос
/// (id запроса big-endian short, callback id byte, длина тела big-endian int, тело protobuf)
/// </summary>
public class TcpOwnThreadSocketTransportSenderQueue : IDisposable
{
    private readonly Queue<BaseRequest> _requests = new Queue<BaseRequest>();

    private readonly AutoResetEvent _requestEvent = new AutoResetEvent(false);

    private readonly ManualResetEvent _connectionWaitHandle;

    private readonly PBSerializator.PBSerializator _pbSerializator;

    private readonly Action<Exception> _onSendException;

    private volatile Socket _socket;

    private volatile bool _disposed;

    private readonly Thread _thread;

    private readonly ManualResetEvent _stopped = new ManualResetEvent(false);

    /// <summary>
    /// Подпись (handshake) и результат подключения отправляет сам транспорт, очередь только пишет запросы
    /// </summary>
    public TcpOwnThreadSocketTransportSenderQueue(TcpOwnThreadSocketTransport owner, ManualResetEvent connectionWaitHandle,
                                                  StatusAction connectCallback, PBSerializator.PBSerializator pbSerializator,
                                                  Action<Exception> onSendException)
    {
        _connectionWaitHandle = connectionWaitHandle;
        _pbSerializator = pbSerializator;
        _onSendException = onSendException;
        _thread = new Thread(SendLoop) {IsBackground = true};
        _thread.Start();
    }

    /// <summary>
    /// Сокет текущей попытки подключения
    /// </summary>
    public Socket Socket
    {
        set { _socket = value; }
    }

    public void EnqueueRequest(BaseRequest request)
    {
        lock (_requests)
            _requests.Enqueue(request);
        _requestEvent.Set();
    }

    private void SendLoop()
    {
        // Ждём окончания попыток подключения
        _connectionWaitHandle.WaitOne();
        try
        {
            while (!_disposed)
            {
                _requestEvent.WaitOne();
                // После Dispose очередь дописывается до конца: запрос выхода уходит до закрытия сокета
                while (true)
                {
                    BaseRequest request;
                    lock (_requests)
                    {
                        if (_requests.Count == 0)
                            break;
                        request = _requests.Dequeue();
                    }
                    _socket.Send(CreateFrame(request, _pbSerializator));
                }
            }
        }
        catch (Exception ex)
        {
            if (!_disposed)
                _onSendException(ex);
        }
        finally
        {
            _stopped.Set();
        }
    }

    /// <summary>
    /// Кадр запроса; запрос без тела (GenerateMessage() == null) имеет длину 0
    /// </summary>
    public static byte[] CreateFrame(BaseRequest request, PBSerializator.PBSerializator pbSerializator)
    {
        const int headerSize = ConnectionConsts.RESPONSEID_SIZE + ConnectionConsts.CAllBACKID_SIZE +
                               ConnectionConsts.MESSAGELEN_SIZE;
        var stream = new MemoryStream();
        stream.Write(ByteArraysUtils.ShortToByteArray(request.Id), 0, ConnectionConsts.RESPONSEID_SIZE);
        stream.WriteByte(request.CallbackId);
        stream.Write(new byte[ConnectionConsts.MESSAGELEN_SIZE], 0, ConnectionConsts.MESSAGELEN_SIZE);
        var message = request.GenerateMessage();
        if (message != null)
            pbSerializator.Serialize(stream, message);

        var frame = stream.ToArray();
        Array.Copy(ByteArraysUtils.IntToByteArray(frame.Length - headerSize), 0, frame,
                   ConnectionConsts.RESPONSEID_SIZE + ConnectionConsts.CAllBACKID_SIZE, ConnectionConsts.MESSAGELEN_SIZE);
        return frame;
    }

    public void Dispose()
    {
        _disposed = true;
        _requestEvent.Set();
        // Транспорт закрывает сокет сразу после Dispose; ждём, пока очередь допишется
        if (Thread.CurrentThread != _thread)
            _stopped.WaitOne(1000);
    }
}
