/*
 * Groups one consumer's pending request callbacks by response id. Each callback gets an id from
 * ResponseCallbackIdGenerator and returns it when disposed. NetworkConnection registers the
 * context under each of its response ids and, when a matching response arrives, calls
 * InvokeCallback, which runs the handler and removes it. RemoveCallbackWithId drops a handler
 * without running it, and ClearContext releases all of them. Destroy goes through
 * NetworkConnection.Instance, so Start must have run first.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Контекст обработки ответов сервера
/// </summary>
public class ResponseCallbackContext
{
    #region ResponseCallbackHandler

    /// <summary>
    /// Dispose returns the id to ResponseCallbackIdGenerator. Release ignores ids that are not
    /// pending, so a second Dispose does not free another slot.
    /// </summary>
    private class ResponseCallbackHandler : IDisposable
    {
        private readonly byte _callbackId;
        private readonly MessageHandler _messageHandler;
        private readonly int _disableTwiceSendValue;

        public ResponseCallbackHandler(byte callbackId, MessageHandler messageHandler, int disableTwiceSendValue)
        {
            _callbackId = callbackId;
            _messageHandler = messageHandler;
            _disableTwiceSendValue = disableTwiceSendValue;
        }

        public byte CallbackId
        {
            get { return _callbackId; }
        }

        public MessageHandler MessageHandler
        {
            get { return _messageHandler; }
        }

        public int DisableTwiceSendValue
        {
            get { return _disableTwiceSendValue; }
        }

        public void Dispose()
        {
            ResponseCallbackIdGenerator.Release(_callbackId);
        }
    }

    #endregion

    /// <summary>
    /// Same value as the generator's constant, which Get returns when five ids are pending.
    /// </summary>
    public static byte CALLBACK_NOT_SEND_REQUEST_ID = 255;

    private readonly IDictionary<short, List<ResponseCallbackHandler>> _responseCallbackHandlers;

    public ResponseCallbackContext(params short[] responseIds)
    {
        _responseCallbackHandlers = new Dictionary<short, List<ResponseCallbackHandler>>(responseIds.Length);
        foreach (var response in ResponseIds)
        {
             _responseCallbackHandlers.Add(response, new List<ResponseCallbackHandler>());
        }
    }

    /// <summary>
    /// Set by NetworkConnection; while true, AddCallback registers new response ids itself.
    /// </summary>
    public bool Registered { get; set; }

    /// <summary>
    /// Live view of the dictionary keys, so it grows with AddCallback and empties on ClearContext.
    /// </summary>
    public ICollection<short> ResponseIds
    {
        get { return _responseCallbackHandlers.Keys; }
    }

    public void Destroy()
    {
        ((NetworkConnection)NetworkConnection.Instance).UnregisterCallbackContext(this);
    }

    /// <summary>
    /// Afterwards the context holds no response ids, so a later registration starts from whatever
    /// ids AddCallback adds.
    /// </summary>
    public void ClearContext()
    {
        foreach (var responseKvp in _responseCallbackHandlers)
        {
            foreach (var callback in responseKvp.Value)
                callback.Dispose();
        }

        _responseCallbackHandlers.Clear();
    }

    /// <summary>
    /// Добавляет новый колбек в контекст
    /// </summary>
    /// <param name="responseId">Идентификатор обработки ответа на данный колбек (по аналогии с JS события, только для кастомных ответов)</param>
    /// <param name="messageHandler">Обработчик ответа</param>
    /// <param name="disableTwiceSendValue">Если значение >= 0 и запрос уже присутствует в очереди, то он отмениться</param>
    public byte AddCallback(short responseId, MessageHandler messageHandler, int disableTwiceSendValue)
    {
        try
        {
            // Returns 255 without storing anything when no id is free.
            var callbackId = ResponseCallbackIdGenerator.Get();
            if (callbackId == CALLBACK_NOT_SEND_REQUEST_ID)
                return CALLBACK_NOT_SEND_REQUEST_ID;
            var callbackHandler = new ResponseCallbackHandler(callbackId, messageHandler, disableTwiceSendValue);
            List<ResponseCallbackHandler> callbackHandlers;
            if (_responseCallbackHandlers.TryGetValue(responseId, out callbackHandlers))
                callbackHandlers.Add(callbackHandler);
            else
            {
                callbackHandlers = new List<ResponseCallbackHandler> {callbackHandler};
                _responseCallbackHandlers.Add(responseId, callbackHandlers);
                // A response id new to a context that is already registered must be registered, or
                // NetworkConnection would never route that response here.
                if (Registered)
                {
                    ((NetworkConnection)NetworkConnection.Instance).RegisterCallbackContentByResponse(responseId, this);
                }
            }

            return callbackId;
        }
        catch (CallbackIDsOverflowException)
        {
        }

        return CALLBACK_NOT_SEND_REQUEST_ID;
    }

    /// <summary>
    /// Invoke callback and remove callbackHandler
    /// </summary>
    /// <returns>
    /// Is callback was handled
    /// </returns>
    public bool InvokeCallback(short responseId, byte callbackId, object message)
    {
        
        // Scans from the end. The finally block releases the id and removes the handler even if
        // the handler throws, and the exception still reaches the caller.
        List<ResponseCallbackHandler> callbackHandlers;
        if (_responseCallbackHandlers.TryGetValue(responseId, out callbackHandlers))
        {
            for (var i = callbackHandlers.Count - 1; i >= 0; i--)
            {
                var callback = callbackHandlers[i];
                if (callback.CallbackId == callbackId)
                {
                    try
                    {
                        callback.MessageHandler(message);
                    }
                    finally
                    {
                        callback.Dispose();
                        callbackHandlers.RemoveAt(i);
                    }

                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Used for response id 429: drops the first handler with this callback id under any response
    /// id, without calling it.
    /// </summary>
    public bool RemoveCallbackWithId(byte callbackId)
    {
        foreach (var responseKvp in _responseCallbackHandlers)
        {
            var callbackHandlers = responseKvp.Value;
            for (var i = callbackHandlers.Count - 1; i >= 0; i--)
            {
                var callback = callbackHandlers[i];
                if (callback.CallbackId == callbackId)
                {
                    callback.Dispose();
                    callbackHandlers.RemoveAt(i);
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// A handler stays until its response is invoked or removed, so this blocks duplicates only
    /// while the earlier request is pending.
    /// </summary>
    public bool ContainsDisableTwiceSendValue(short responseId, int disableTwiceSendValue)
    {
        List<ResponseCallbackHandler> callbackHandlers;
        if (_responseCallbackHandlers.TryGetValue(responseId, out callbackHandlers))
        {
            foreach (var callback in callbackHandlers)
            {
                if (callback.DisableTwiceSendValue == disableTwiceSendValue)
                    return true;
            }
        }


        return false;
    }
}
