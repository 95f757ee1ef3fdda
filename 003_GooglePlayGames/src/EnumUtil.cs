/*
 * Returns every declared value of enum T, typed as T; Enum.GetValues throws ArgumentException when
 * T is not an enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static class EnumUtil
{
    public static IEnumerable<T> GetValues<T>()
    {
        return Enum.GetValues(typeof(T)).Cast<T>();
    }
}
