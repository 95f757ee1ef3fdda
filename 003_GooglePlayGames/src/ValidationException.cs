/*
 * An internal exception for a failed validation, with an optional message.
 */
using System;

internal class ValidationException : ApplicationException
{
    public ValidationException()
    {
    }

    public ValidationException(string message) : base(message)
    {
    }
}
