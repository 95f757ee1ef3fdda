using System.Collections.Generic;
using Transport.Messages.Common;

/// <summary>
/// Базовый класс менеджера описаний.
/// </summary>
/// <typeparam name="K">Тип ключа описания.</typeparam>
/// <typeparam name="T">Тип описания.</typeparam>
public abstract class BaseDescriptionManager<K, T> : IController
{
    /// <summary>
    /// Кэш описаний.
    /// </summary>
    private readonly IDictionary<K, T> _descriptions = new Dictionary<K, T>();
    /// <summary>
    /// Коллбэки на регистрацию..
    /// </summary>
    private readonly IDictionary<K, List<OnDescription<T>>> _handlers = new Dictionary<K, List<OnDescription<T>>>();
    /// <summary>
    /// Общее количество коллбэках.
    /// </summary>
    private int _handlersCount;
    /// <summary>
    /// Флаг подписки на сообщения.
    /// </summary>
    private bool _messageListenerIsAdded;

    /// <summary>
    /// Получить хинтовое описание для указанного ключа.
    /// </summary>
    /// <param name="key">Ключ описания.</param>
    /// <param name="handler">Коллбэк для проброса с результатом.</param>
    public void GetDescription(K key, OnDescription<T> handler)
    {
        // Set only when this call creates the handler list, so a second caller for a key still in
        // flight waits for the same answer instead of sending a duplicate request.
        bool needRequest = false;
        //Если нет коллбэка для указанного id, то создаем коллекцию для хранения
        if (!_handlers.ContainsKey(key))
        {
            _handlers.Add(key, new List<OnDescription<T>>());
            needRequest = true;
        }
        _handlers[key].Add(handler);
        // Counts every pending callback across all keys; the response listener stays subscribed
        // until this total drops to zero.
        _handlersCount++;

        //Есть в кэше, вызываем сразу
        if (_descriptions.ContainsKey(key))
        {
            T hint = _descriptions[key];
            // A cached description is delivered at once through the normal receive path, which
            // also runs any other callbacks waiting on this key and removes the key.
            ReceiveDescriptionHandler(hint);
        }
        else if (needRequest) //иначе если этот описание запрашивается впуервые
        {
            //подписываемся на сообщения об ответе, если только это не последующий запрос (_handlersCount > 1)
            if (_handlersCount == 1)
            {
                // Subscribe only when this is the first outstanding callback overall; later
                // requests reuse the same subscription.
                AddMessageListener();
                _messageListenerIsAdded = true;
            }
            //отправляем запрос
            SendGetDescriptionRequest(key);
        }
        //иначе подождем заполнения
    }

    /// <summary>
    /// отправить запрос на получение описаний
    /// </summary>
    /// <param name="key">ключ описания</param>
    protected abstract void SendGetDescriptionRequest(K key);

    /// <summary>
    /// получить ключ описания
    /// </summary>
    /// <param name="description">описание</param>
    protected abstract K GetDescriptionKey(T description);

    /// <summary>
    /// добавить обработчик сообщений об описании
    /// </summary>
    protected virtual void AddMessageListener()
    {
        NetworkConnection.Instance.AddMessageListener(ResponseId, OnResponseHandler);
    }

    /// <summary>
    /// Id сообщения ответа сервера на запрос описания
    /// </summary>
    protected abstract short ResponseId { get; }

    /// <summary>
    /// удалить обработчик сообщений об описании
    /// </summary>
    protected virtual void RemoveMessageListener()
    {
        NetworkConnection.Instance.RemoveMessageListener(ResponseId, OnResponseHandler);
    }

    /// <summary>
    /// Обработка полученных данных 
    /// </summary>
    /// <param name="description">Полученные данных.</param>
    protected void ReceiveDescriptionHandler(T description)
    {
        // The key comes from the description itself, so a response must carry the same key it was
        // requested with or the lookup below finds no handlers.
        K key = GetDescriptionKey(description);
        //Добавляем в кэш
        _descriptions[key] = description;
        //Получаем зарегистрированные коллбэки для указанного id
        List<OnDescription<T>> descriptionHandlers = _handlers[key];
        //вызываем коллбэки
        foreach (OnDescription<T> descriptionHandler in descriptionHandlers)
        {
            // Callbacks run in registration order, each with the same description instance.
            descriptionHandler(description);
        }
        //проверка количества коллбеков
        _handlersCount -= descriptionHandlers.Count;
        //отписываемся от сообщений,если посланы все запросы и есть подписка на сообщения
        if (_handlersCount <= 0 && _messageListenerIsAdded)
        {
            // Unsubscribing when nothing is pending keeps the listener from running while no
            // request is in flight.
            RemoveMessageListener();
            _messageListenerIsAdded = false;
        }
        //удаляем от регистрации
        _handlers.Remove(key);
    }

    /// <summary>
    /// Обработчик получения сообщения от сервера с описанием.
    /// </summary>
    /// <param name="msg">Сообщение от сервера.</param>
    protected void OnResponseHandler(object msg)
    {
        // The cast assumes the listener was registered only for messages of type T.
        ReceiveDescriptionHandler((T)msg);
    }

    /// <summary>
    /// Функция очистки состояния менеджера описаний
    /// </summary>
    public void OnDestroy()
    {
        _descriptions.Clear();
        _handlers.Clear();
        _handlersCount = 0;
        if (_messageListenerIsAdded)
        {
            // The flag is cleared before unsubscribing, so a second OnDestroy does not unsubscribe
            // again.
            _messageListenerIsAdded = false;
            RemoveMessageListener();
        }
    }
}
