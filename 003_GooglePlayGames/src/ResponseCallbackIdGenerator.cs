using System;

#region CallbackIDsOverflowException

public class CallbackIDsOverflowException : ApplicationException
{
}

#endregion

public static class ResponseCallbackIdGenerator
{
    private static readonly object LOCK = new object();
    /// <summary>
    /// At most five requests with callbacks can be in flight at once; a sixth gets
    /// CALLBACK_NOT_SEND_REQUEST_ID.
    /// </summary>
    private const byte MAX_BUSY_CALLBACKS_COUNT = 5;
    private const byte MAX_CALLBACK_ID = 6;
    public const byte CALLBACK_NOT_SEND_REQUEST_ID = 255;
    
    private static byte _currentCallbackId;
    private static byte _busyCallbackCount;
    private static int _busyIds;

    public static byte Get()
    {
        lock (LOCK)
        {
            if (_busyCallbackCount < MAX_BUSY_CALLBACKS_COUNT)
            {
                // Ids cycle through 1..6 and never reach 0, which means no callback. Ids still
                // pending are skipped; with five slots for six ids one is always free.
                do
                {
                    if (_currentCallbackId >= MAX_CALLBACK_ID)
                    {
                        _currentCallbackId = 0;
                    }
                    ++_currentCallbackId;
                } while ((_busyIds & (1 << _currentCallbackId)) != 0);
                _busyIds |= 1 << _currentCallbackId;
                ++_busyCallbackCount;
                return _currentCallbackId;
            }
            else
            {
                return CALLBACK_NOT_SEND_REQUEST_ID;
            }
        }
    }

    public static void Release(byte callbackId)
    {
        lock (LOCK)
        {
            // Only a pending id is freed, so an extra Release cannot unlock more than five slots.
            if ((_busyIds & (1 << callbackId)) != 0)
            {
                _busyIds &= ~(1 << callbackId);
                --_busyCallbackCount;
            }
        }
    }
}
