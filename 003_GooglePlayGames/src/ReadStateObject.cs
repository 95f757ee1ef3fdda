/// <summary>
/// Holds the receive buffer and parsing state for the TCP read loop. Received bytes accumulate up
/// to Readed, CurrentIndex marks the start of the unparsed part, and the Initialize methods set how
/// many bytes the next frame needs and how to read it. The loop moves CurrentIndex past each
/// complete frame, then CompactBuffer shifts the leftover bytes to the front.
/// </summary>
public class ReadStateObject
{
    public enum RType
    {
        CrossDomain = 0,    // Задача этого перехода состоит 
                            // в получении команды подключения (по аналогии с flasok)
        System = 1,         // Получает сообщения с хедером системного сообщения
        Message = 2         // Получает протобаферы
    }

    /// <summary>
    /// 8192 × 64 = 524,288 bytes; the read loop rejects frames that declare a larger size.
    /// </summary>
    public const int BufferSize = 8192*64;

    private readonly byte[] _message = new byte[BufferSize];

    #region Data Properties

    private int _readed;
    /// <summary>
    /// The setter adds: with Readed at 100, Readed = 50 leaves 150. The read loop assigns each
    /// Receive count this way.
    /// </summary>
    public int Readed
    {
        get { return _readed; }
        set { _readed = _readed + value; }
    }

    public int CurrentIndex { get; set; }

    /// <summary>
    /// Example: with Readed 150 and CurrentIndex 120, the last 30 bytes are copied to the start,
    /// leaving Readed 30 and CurrentIndex 0.
    /// </summary>
    public void CompactBuffer()
    {
        if (CurrentIndex > 0)
        {
            int rest = _readed - CurrentIndex;
            if (rest > 0)
            {
                System.Array.Copy(_message, CurrentIndex, _message, 0, rest);
                _readed = rest;
            }
            else
            {
                _readed = 0;
            }
            CurrentIndex = 0;
        }
    }

    /// <summary>
    /// True when the unparsed bytes cover the current frame's NeedRead.
    /// </summary>
    public bool IsComplite()
    {
        return (_readed - CurrentIndex) >= _needRead;
    }

    private int _needRead;

    public byte[] Message
    {
        get { return _message; }
    }

    public int NeedRead
    {
        get { return _needRead; }
    }

    private short _responseId;
    public short ResponseId
    {
        get { return _responseId; }
    }

    private RType _readType;

    public RType ReadType
    {
        get { return _readType; }
    }


    private byte _callbackId;
    public byte CallbackId
    {
        get { return _callbackId; }
    }
    #endregion

    public override string ToString()
    {
        return string.Format("Message: {0}, Readed: {1}, NeedRead: {2}, ReadType: {3}, ResponseId: {4}, IsComplited: {5}", 
            _message, _readed, _needRead, _readType, _responseId, IsComplite());
    }

    #region Initialize
    private void Initialize(int needReadBytes)
    {
        _needRead = needReadBytes;
    }

    public void InitializeCrossDomain()
    {
        // The first 90 bytes after connecting are skipped without parsing.
        Initialize(90);
        _readType = RType.CrossDomain;
        _responseId = 0;
    }

    public void InitializeSystem()
    {
        // A header holds the response id, the callback id and the message length.
        Initialize(ConnectionConsts.CAllBACKID_SIZE + ConnectionConsts.RESPONSEID_SIZE + ConnectionConsts.MESSAGELEN_SIZE);
        _readType = RType.System;
        _responseId = 0;
    }

    public void InitializeMessage(short responseId, byte callbackId, int messageSize)
    {
        Initialize(messageSize);
        _responseId = responseId;
        _callbackId = callbackId;
        _readType = RType.Message;
    }
        
    #endregion
}
