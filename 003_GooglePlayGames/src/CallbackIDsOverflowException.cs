/*
 * An exception whose message names the response id that ran out of callback IDs.
 */
using System;

public class CallbackIDsOverflowException : ApplicationException
{
    public CallbackIDsOverflowException(short responseId)
        : base("Callback ID overflow for response id " + responseId)
    {
    }
}
