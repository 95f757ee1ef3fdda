/*
 * An exception for an action that lacks enough action points, with an optional message.
 */
using System;

public class NotEnoughActionPointsException : ApplicationException
{
    public NotEnoughActionPointsException()
    {
    }

    public NotEnoughActionPointsException(string message) : base(message)
    {
    }
}
