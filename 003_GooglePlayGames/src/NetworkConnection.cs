/*
 * Connects to the game server and moves messages reported by the transport into queues that Update
 * drains on Unity's main thread. Connect tries a TCP transport first and, if that fails, a
 * WebSocket transport; both report through the same three handlers. Those handlers only enqueue
 * responses under a lock or set status fields. Once per frame, Update takes one response from each
 * queue, runs the per-request callback kept in a ResponseCallbackContext, then the registered
 * listeners, and finally raises any pending connect and disconnect events. Instance is set in
 * Start, so nothing may use it before then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NetworkConnection : MonoBehaviour, INetworkConnection
{
    /// <summary>
    /// Null until Start runs; ResponseCallbackContext casts it back to NetworkConnection to
    /// register and unregister itself.
    /// </summary>
    public static INetworkConnection Instance { get; private set; }
    
    #region StatusInfo

    /// <summary>
    /// Result of a connect attempt, written by the transport callback and consumed by
    /// CheckForConnect during Update.
    /// </summary>
    private class StatusInfo
    {
        public StatusInfo(bool success, string disconnectCause)
        {
            Success = success;
            DisconnectCause = disconnectCause;
        }

        public bool Success { get; private set; }
        public string DisconnectCause { get; private set; }
    }

    #endregion

    #region Response

    /// <summary>
    /// One received message waiting for Update; Message is null when the TCP transport received a
    /// frame with no payload.
    /// </summary>
    private class Response
    {
        private readonly short _responseId;
        private readonly byte _callbackId;
        private readonly object _message;

        public Response(short responseId, byte callbackId, object message)
        {
            _responseId = responseId;
            _callbackId = callbackId;
            _message = message;
        }

        public short ResponseId
        {
            get { return _responseId; }
        }

        public object Message
        {
            get { return _message; }
        }

        public byte CallbackId
        {
            get { return _callbackId; }
        }
    }

    #endregion

    /// <summary>
    /// Records which transport Connect created last, or Connected once an attempt has succeeded.
    /// </summary>
    private enum ConnectionState
    {
        Connected,
        Tcp,
        Websocket
    }

#region Data

    /// <summary>
    /// Starts as Connected, the enum's default value, so the first Connect builds the TCP
    /// transport.
    /// </summary>
    private ConnectionState _state;
    private ITransport _transport;
    /// <summary>
    /// Written by the transport callback and cleared by every CheckForConnect, so a result is
    /// delivered at most once and is dropped if ConnectEvent has no subscriber at that moment.
    /// </summary>
    private StatusInfo _connectInfo;
    /// <summary>
    /// True only for a disconnect caused by an error; a requested disconnect stores false and
    /// raises no DisconnectEvent.
    /// </summary>
    private bool _needFireDisconnectEvent;

    /// <summary>
    /// Volatile because the connect callback writes it off the main thread, while CheckForConnect
    /// reads and clears it.
    /// </summary>
    private volatile string _connectMessageForDebugLog;

    /// <summary>
    /// Set when the application resumes and cleared by the next CheckForDisconnect, so it turns a
    /// disconnect into IdleError only if that disconnect is pending in the first Update after
    /// resuming.
    /// </summary>
    private bool _onExitFromPause;

    #region Queues

    /// <summary>
    /// Maps each response id to the contexts that may hold a pending callback for it; one context
    /// can appear under several ids.
    /// </summary>
    private readonly Dictionary<short, List<ResponseCallbackContext>> _callbacksTable = 
        new Dictionary<short, List<ResponseCallbackContext>>();

    /// <summary>
    /// Multicast listeners per message id, run for both queues after any request callback.
    /// </summary>
    private readonly Dictionary<short, MessageHandler> _eventTable = 
        new Dictionary<short, MessageHandler>();

    /// <summary>
    /// Listeners that run after the main ones, and only for messages from _responseQueue.
    /// </summary>
    private readonly Dictionary<short, MessageHandler> _afterEventTable =
        new Dictionary<short, MessageHandler>();


    /// <summary>
    /// Filled under its own lock by the transport callback, read only while DispatchingEnabled is
    /// true, and emptied on disconnect.
    /// </summary>
    private readonly Queue<Response> _responseQueue = new Queue<Response>();
    /// <summary>
    /// Holds only response id 414. It is drained every frame even while dispatching is off, its
    /// messages reach only _eventTable, and it is not cleared on disconnect.
    /// </summary>
    private readonly Queue<Response> _nonBlockingResponseQueue = new Queue<Response>();

    #endregion

    private string _disconnectResonMessage;

    #endregion Data

    /// <summary>
    /// Also turns dispatching on; before Start runs, Update dispatches only non-blocking messages.
    /// </summary>
    public void Start()
    {
        Instance = this;
        DispatchingEnabled = true;
    }

    /// <summary>
    /// The unlocked Count check avoids taking the lock when the queue is empty. The check is
    /// repeated under the lock because ClearResponseQueue can empty the queue from the transport
    /// side in between.
    /// </summary>
    private Response GetCurrentResponse(Queue<Response> responseQueue)
    {
        if (responseQueue.Count > 0)
        {
            lock (responseQueue)
                if (responseQueue.Count > 0)
                    return responseQueue.Dequeue();
        }

        return null;
    }

    /// <summary>
    /// The null test is needed because RemoveMessageListener can leave a null delegate in the table
    /// once its last handler is removed.
    /// </summary>
    private void HandleResponse(IDictionary<short, MessageHandler> eventTable, Response response)
    {
        MessageHandler messageHandler;
        if ((eventTable.TryGetValue(response.ResponseId, out messageHandler)) && (messageHandler != null))
            messageHandler(response.Message);
    }

    /// <summary>
    /// Takes at most one message from each queue per frame, so a burst of ten messages needs ten
    /// frames to dispatch. Connect and disconnect events are raised after that frame's messages.
    /// </summary>
    public void Update()
    {
        if (DispatchingEnabled)
        {
            //check updates and call handlers
            var currentResponse = GetCurrentResponse(_responseQueue);
            if (currentResponse != null)
            {
                // The request's own callback runs before the general listeners see the same
                // message.
                HandleCallbackResponse(currentResponse);
                HandleResponse(_eventTable, currentResponse);
                HandleResponse(_afterEventTable, currentResponse);
            }
        }

        var currentNonBlockingResponse = GetCurrentResponse(_nonBlockingResponseQueue);
        if(currentNonBlockingResponse != null) {
            HandleResponse(_eventTable, currentNonBlockingResponse);
        }

        CheckForConnect();
        CheckForDisconnect();
    }

    /// <summary>
    /// Callback id 0 marks a message not tied to a request, because the id generator hands out only
    /// 1 to 6. For response id 429 no handler runs: the callback with that id is looked up in every
    /// context and released.
    /// </summary>
    private void HandleCallbackResponse(Response currentResponse)
    {
        if (currentResponse.CallbackId > 0)
        {
            if (currentResponse.ResponseId != 429)
            {
                List<ResponseCallbackContext> contexts;
                if (_callbacksTable.TryGetValue(currentResponse.ResponseId, out contexts))
                {
                    foreach (var context in contexts)
                    {
                        // Stop at the first context that ran a handler, because pending callback
                        // ids are unique.
                        if (context.InvokeCallback(currentResponse.ResponseId, currentResponse.CallbackId, 
                            currentResponse.Message))
                            break;
                    }
                }
            }
            else
            {
                //this request init from server side, needs to find callback context by callbackId
                //to do this, iterate all callback contexts
                foreach (var callbackContexts in _callbacksTable.Values)
                {
                    foreach (var callbackContext in callbackContexts)
                    {
                        // Removal releases the id without calling the handler, and the first match
                        // ends the search.
                        if (callbackContext.RemoveCallbackWithId(currentResponse.CallbackId))
                            return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs every frame; a failed attempt is also logged, and the stored result is cleared whether
    /// or not an event was raised.
    /// </summary>
    private void CheckForConnect()
    {
        if (_connectInfo != null && ConnectEvent != null)
        {
            if (!_connectInfo.Success)
            {
                Debug.Log(_connectInfo.DisconnectCause);
            }

            ConnectEvent(_connectInfo.Success, _connectInfo.DisconnectCause);
        }
        _connectInfo = null;

        // Connection error text prepared by ConnectCallbackHandle is logged here exactly once.
        if (_connectMessageForDebugLog != null)
        {
            Debug.Log(_connectMessageForDebugLog);
            _connectMessageForDebugLog = null;
        }
    }

    /// <summary>
    /// All three fields are reset every frame, so a disconnect reported while nobody subscribes to
    /// DisconnectEvent is lost.
    /// </summary>
    private void CheckForDisconnect()
    {
        if (_needFireDisconnectEvent && (DisconnectEvent != null))
            DisconnectEvent(_onExitFromPause ? EFatalErrorType.IdleError : EFatalErrorType.Disconnected, 
                _disconnectResonMessage);
        _needFireDisconnectEvent = false;
        _onExitFromPause = false;
        _disconnectResonMessage = null;
    }

    /// <summary>
    /// Обработка отключения от сервера
    /// </summary>
    private void DisconnectActionHandle(bool disconnectByError, string errorMessage)
    {
        // Called through the transport's DisconnectCallback, possibly from its own thread.
        // Responses not yet dispatched are dropped, and the next CheckForDisconnect passes the
        // flag and message to DisconnectEvent.
        ClearResponseQueue();
        _needFireDisconnectEvent = disconnectByError;
        _disconnectResonMessage = errorMessage;
    }

    private void ClearResponseQueue()
    {
        lock (_responseQueue)
        {
            _responseQueue.Clear();
        }
    }

    /// <summary>
    /// Each call switches the transport: from Connected or Websocket it builds a TCP transport, and
    /// from Tcp it builds a WebSocket one. Both transports get the same three handlers.
    /// </summary>
    public void Connect()
    {
        if (_state != ConnectionState.Tcp)
        {
            _state = ConnectionState.Tcp;

            _transport = new TcpOwnThreadSocketTransport
            {
                ConnectCallback = ConnectCallbackHandle,
                ProcessMessageCallback = AsyncProcessMessagesHandle,
                DisconnectCallback = DisconnectActionHandle
            };
        }
        else
        {
            _state = ConnectionState.Websocket;

            _transport = new WebSocketTransport
            {
                ConnectCallback = ConnectCallbackHandle,
                ProcessMessageCallback = AsyncProcessMessagesHandle,
                DisconnectCallback = DisconnectActionHandle
            };
        }

        _transport.Connect();
    }

    /// <summary>
    /// Example of the fallback: in state Connected, Connect builds TCP and sets Tcp. When TCP
    /// fails, this handler calls Connect again, which sees Tcp and builds WebSocket; if that also
    /// fails, the failure is stored for ConnectEvent. A failed TCP attempt on its own is therefore
    /// never reported to ConnectEvent.
    /// </summary>
    private void ConnectCallbackHandle(bool success, string message)
    {
        if (success)
        {
            _connectInfo = new StatusInfo(true, message);
            _state = ConnectionState.Connected;
        }
        else
        {
            // An empty or null message, which the TCP transport sends for socket error 10038, is
            // not logged. The logged text starts with the state name, for example Tcp.
            if (!string.IsNullOrEmpty(message))
                _connectMessageForDebugLog = _state + " connection error: " + message;

            if (_state == ConnectionState.Websocket)
                _connectInfo = new StatusInfo(false, message);
            else
                Connect(); //Если не удалось соединиться по tcp пробуем соединиться через WebSocket

        }
    }

    /// <summary>
    /// Емулируем отправку сообщения с сервера для локальной отладки
    /// </summary>
    public void Test_Receive_Local_Test_Response(short responseId, byte callbackId, object message)
    {
        // Goes through the same queues as real traffic, so a later Update dispatches the message.
        AsyncProcessMessagesHandle(responseId, callbackId, message);
    }

    /// <summary>
    /// Called by the transport when a message arrives; response id 414 goes to the non-blocking
    /// queue and every other id to the main one.
    /// </summary>
    private void AsyncProcessMessagesHandle(short responseId, byte callbackId, object message)
    {
        if (responseId != 414)
        {
            lock (_responseQueue)
            {
                var response = new Response(responseId, callbackId, message);
                _responseQueue.Enqueue(response);
            }
        }
        else
        {
            lock (_nonBlockingResponseQueue)
            {
                var response = new Response(responseId, callbackId, message);
                _nonBlockingResponseQueue.Enqueue(response);
            }
        }
    }

    /// <summary>
    /// Requests are silently dropped while no transport is connected.
    /// </summary>
    public void SendRequest(BaseRequest request)
    {
        if ((_transport != null) && _transport.IsConnected())
            _transport.SendData(request);
    }

    /// <summary>
    /// A disableTwiceSendValue of zero or more makes the call a no-op while any registered context
    /// still has a pending callback for responseId with the same value. For example, two sends with
    /// value 1 before the first response arrives send only once. A negative value turns the check
    /// off.
    /// </summary>
    public void SendRequest(ResponseCallbackContext context, BaseRequest request, short responseId, int disableTwiceSendValue, 
        MessageHandler messageHandler)
    {
        if ((_transport != null) && _transport.IsConnected())
        {
            List<ResponseCallbackContext> contexts;
            if (disableTwiceSendValue >= 0 && _callbacksTable.TryGetValue(responseId, out contexts))
            {
                foreach (var individualCallbackContext in contexts)
                {
                    if (individualCallbackContext.ContainsDisableTwiceSendValue(responseId, disableTwiceSendValue))
                        return;
                }
            }

            // The context is registered before AddCallback so that it is found under each of its
            // current response ids. AddCallback itself registers ids that are new to a context
            // that is already registered.
            RegisterCallbackContext(context);
            var callbackId = context.AddCallback(responseId, messageHandler, disableTwiceSendValue);
            // 255 means all five callback ids are pending, so neither the request nor a callback
            // is kept.
            if (callbackId != ResponseCallbackContext.CALLBACK_NOT_SEND_REQUEST_ID)
            {
                // The id travels with the request so that the response can carry it back to
                // InvokeCallback.
                request.CallbackId = callbackId;
                if ((_transport != null) && _transport.IsConnected())
                    _transport.SendData(request);
            }
        }
    }

    /// <summary>
    /// The Registered flag keeps a context from being added twice to the lists of its ids.
    /// </summary>
    private void RegisterCallbackContext(ResponseCallbackContext context)
    {
        if (!context.Registered)
        {
            var responseIds = context.ResponseIds;
            foreach (var responseId in responseIds)
            {
                RegisterCallbackContentByResponse(responseId, context);
            }

            context.Registered = true;
        }
    }

    /// <summary>
    /// Регистрирует контекст обработки ответов по его идентификатору. Если контекст будет разрушен - 
    /// необходимо вызвать UnregisterCallbackContext!!!
    /// </summary>
    public void RegisterCallbackContentByResponse(short responseId, ResponseCallbackContext context)
    {
        // There is no duplicate check: adding the same context twice for an id puts it twice in
        // that list.
        List<ResponseCallbackContext> contexts;
        if (_callbacksTable.TryGetValue(responseId, out contexts))
            contexts.Add(context);
        else
            _callbacksTable[responseId] = new List<ResponseCallbackContext> {context};
    }

    /// <summary>
    /// Removes the context from the lists of its ids, then ClearContext releases all of its
    /// callback ids; ClearContext runs even for a context that was never registered.
    /// </summary>
    public void UnregisterCallbackContext(ResponseCallbackContext context)
    {
        if (context.Registered)
        {
            var responseIds = context.ResponseIds;
            foreach (var responseId in responseIds)
            {
                List<ResponseCallbackContext> contexts;
                if (_callbacksTable.TryGetValue(responseId, out contexts))
                {
                    contexts.Remove(context);
                }
            }

            context.Registered = false;
        }

        context.ClearContext();
    }

    /// <summary>
    /// Releases every callback id held by registered contexts and empties the table.
    /// </summary>
    public void UnregisterAllCallbackContexts()
    {
        foreach (var contexts in _callbacksTable.Values)
        {
            foreach (var context in contexts)
                context.ClearContext();
        }

        _callbacksTable.Clear();
    }

    /// <summary>
    /// Handlers for the same id are combined and run in the order they were added.
    /// </summary>
    public void AddMessageListener(short messageId, MessageHandler handler)
    {
        MessageHandler response;
        if (_eventTable.TryGetValue(messageId, out response))
            _eventTable[messageId] = (MessageHandler) Delegate.Combine(response, handler);
        else
            _eventTable[messageId] = handler;
    }

    /// <summary>
    /// Removing the last handler leaves a null entry, which HandleResponse skips.
    /// </summary>
    public void RemoveMessageListener(short messageId, MessageHandler handler)
    {
        MessageHandler response;
        if (_eventTable.TryGetValue(messageId, out response))
            _eventTable[messageId] = (MessageHandler) Delegate.Remove(response, handler);
    }

    /// <summary>
    /// Same as AddMessageListener, but for the table that runs afterwards, which non-blocking
    /// messages never reach.
    /// </summary>
    public void AddAfterMessageListener(short messageId, MessageHandler handler)
    {
        MessageHandler response;
        if (_afterEventTable.TryGetValue(messageId, out response))
            _afterEventTable[messageId] = (MessageHandler)Delegate.Combine(response, handler);
        else
            _afterEventTable[messageId] = handler;
    }

    public void RemoveAfterMessageListener(short messageId, MessageHandler handler)
    {
        MessageHandler response;
        if (_afterEventTable.TryGetValue(messageId, out response))
            _afterEventTable[messageId] = (MessageHandler)Delegate.Remove(response, handler);
    }

    public bool IsConnected()
    {
        return (_transport != null) && _transport.IsConnected();
    }

    #region Monobehaviour

    /// <summary>
    /// Closes an open connection when the component is destroyed.
    /// </summary>
    public void OnDestroy()
    {
        if (IsConnected())
        {
            Disconnect();
        }
    }

    #endregion Monobehaviour


    #region INetworkConnection Members

    /// <summary>
    /// Raised from CheckForDisconnect on the main thread, with IdleError instead of Disconnected
    /// right after the application resumes.
    /// </summary>
    public event Action<EFatalErrorType, string> DisconnectEvent;
    public event StatusAction ConnectEvent;

    /// <summary>
    /// With the TCP transport this reports a disconnect not caused by an error, so DisconnectEvent
    /// does not fire.
    /// </summary>
    public void Disconnect()
    {
        if (_transport != null) _transport.Disconnect();
        ClearResponseQueue();
    }

    #endregion

    /// <summary>
    /// When false, main-queue messages wait in their queue and no request callbacks run;
    /// non-blocking messages are still dispatched.
    /// </summary>
    public bool DispatchingEnabled { get; set; }
    
    /// <summary>
    /// Only resuming sets the flag; pausing does nothing.
    /// </summary>
    public void OnApplicationPause(bool pause)
    {
        if (!pause)
            _onExitFromPause = true;
    }
}
