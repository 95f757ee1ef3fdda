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

    public static byte Get()
    {
        lock (LOCK)
        {
            if (_busyCallbackCount < MAX_BUSY_CALLBACKS_COUNT)
            {
                // Ids cycle through 1..6 and never reach 0, which means no callback. Six ids for
                // five slots means that after a wrap an id can match one still pending, for
                // example 6,1,2,3,4 pending, 4 released, the next Get gives 1 again.
                if (_currentCallbackId >= MAX_CALLBACK_ID)
                {
                    _currentCallbackId = 0;
                }
                ++_currentCallbackId;
                ++_busyCallbackCount;
                return _currentCallbackId;
            }
            else
            {
                return CALLBACK_NOT_SEND_REQUEST_ID;
            }
        }
    }

    public static void Release()
    {
        lock (LOCK)
        {
            // Never goes below zero, so an extra Release cannot unlock more than five slots.
            if (_busyCallbackCount >= 1)
            {
                --_busyCallbackCount;
            }
        }
    }
}
