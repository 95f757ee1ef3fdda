/// <summary>
/// Low-level connection: connect, send requests and disconnect, with settable callbacks for
/// connect, incoming messages and disconnect.
/// </summary>
interface ITransport {
	void Connect();
	bool IsConnected();
	void SendData(BaseRequest request);
	void Disconnect();
	StatusAction ConnectCallback { get; set; }
	ProcessMessageCallback ProcessMessageCallback { get; set; }
	StatusAction DisconnectCallback { get; set; }
}
