/*
 * Integer range counter: ChangeValue steps by exactly one up or down, and AbstractRange then
 * clamps the result to Maximum or Minimum.
 */
using System;

/// <summary>
/// Реализация диапазона для целочисленных значений
/// </summary>
public class IntRange : AbstractRange<Int32>
{
    public IntRange(int minimum, int maximum) : base(minimum, maximum)
    {
    }

    protected override int ChangeValue(int currentValue, bool isIncriment)
    {
        if (isIncriment)
        {
            return currentValue + 1;
        }
        return currentValue - 1;
    }
}
