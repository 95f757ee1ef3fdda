/// <summary>
/// Base for transports: subclasses supply connect, connection check, send and disconnect, and the
/// owner assigns the three callbacks through which they report back.
/// </summary>
public abstract class BaseTransport : ITransport
{
    #region ITransport Members

    public abstract void Connect();
    public abstract bool IsConnected();
    public abstract void SendData(BaseRequest request);
    public abstract void Disconnect();

    public StatusAction ConnectCallback { get; set; }
    public ProcessMessageCallback ProcessMessageCallback { get; set; }
    public StatusAction DisconnectCallback { get; set; }
    #endregion
}
