public interface INetworkConnection
{
	void SendRequest(BaseRequest request);
	/// <summary>
	/// This overload also names the expected responseId and the handler for it.
	/// </summary>
	void SendRequest(ResponseCallbackContext context, BaseRequest request, short responseId, int disableTwiceSendValue, MessageHandler messageHandler);
	void Connect();
	void Disconnect();
	/// <summary>
	/// Добавить коллбэк, который выполняется при получении сообщения в результате вызова методов <code>INetworkConnection.SendRequest</code>.
	/// </summary>
	/// <param name="messageId">идентификатор ожидаемого сообщения</param>
	/// <param name="handler">колЂбек - будет вызван при получении сообщения</param>
	void AddMessageListener(short messageId, MessageHandler handler);
	/// <summary>
	/// Takes the same id and handler pair that was given to AddMessageListener.
	/// </summary>
	void RemoveMessageListener(short messageId, MessageHandler handler);
	/// <summary>
	/// Добавить коллбэк, который выполняется при получении сообщения, что бы ни случилось: даже если это
	/// сообщение будет слушать другой слушатель (<see cref="AddMessageListener"/>).
	/// </summary>
	/// <param name="messageId">идентификатор ожидаемого сообщения</param>
	/// <param name="handler">колЂбек - будет вызван при получении сообщения</param>
	void AddAfterMessageListener(short messageId, MessageHandler handler);
	/// <summary>
	/// Takes the same id and handler pair that was given to AddAfterMessageListener.
	/// </summary>
	void RemoveAfterMessageListener(short messageId, MessageHandler handler);
	bool DispatchingEnabled { get; set; }
	bool IsConnected();
	/// <summary>
	/// Carries an EFatalErrorType and a message string.
	/// </summary>
	event System.Action<EFatalErrorType, string> DisconnectEvent;
	/// <summary>
	/// Uses StatusAction, a success flag plus a message.
	/// </summary>
	event StatusAction ConnectEvent;
	/// <summary>
	/// Used for logout
	/// </summary>
	void UnregisterAllCallbackContexts();
	UnityEngine.Coroutine StartCoroutine(System.Collections.IEnumerator routine);
}
