/*
 * Stores objects by key so one scene can hand them to another. Each key keeps one value, and
 * readers cast it to the type they ask for.
 */
using System.Collections.Generic;

public class TransportBetweenScenesHolder
{
    private readonly Dictionary<ETransportKey, object> _transportObjects = new Dictionary<ETransportKey, object>();

    public void AddTransportObject(ETransportKey key, object value)
    {
        // Removing first lets a repeated key overwrite its value instead of making Add throw.
        if (_transportObjects.ContainsKey(key))
        {
            _transportObjects.Remove(key);
        }

        _transportObjects.Add(key, value);
    }

    public TK GetSingleValue<TK>(ETransportKey key)
    {
        object value;
        if (_transportObjects.TryGetValue(key, out value))
        {
            // A stored value of another type makes this cast throw InvalidCastException; a missing
            // key gives default(TK), such as null or 0.
            return (TK)value;
        }

        return default(TK);
    }

    /// <summary>
    /// A found value is returned and removed from the table; other stored values are left in
    /// place.
    /// </summary>
    public TK GetSingleValueAndClear<TK>(ETransportKey key)
    {
        object value;
        if (_transportObjects.TryGetValue(key, out value))
        {
            _transportObjects.Remove(key);
            return (TK) value;
        }

        return default(TK);
    }
}
