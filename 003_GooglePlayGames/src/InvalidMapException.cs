/*
 * An exception for an invalid map, with the usual constructor set, including the serialization
 * constructor a [Serializable] exception uses to be rebuilt from SerializationInfo.
 */
using System;
using System.Runtime.Serialization;

[Serializable]
public class InvalidMapException : ApplicationException
{
    public InvalidMapException()
    {
    }

    public InvalidMapException(string message) : base(message)
    {
    }

    public InvalidMapException(string message, Exception inner) : base(message, inner)
    {
    }

    protected InvalidMapException(
        SerializationInfo info,
        StreamingContext context) : base(info, context)
    {
    }
}
