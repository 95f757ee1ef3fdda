using System;

/// <summary>
/// Абстрактный диапазон значений для получения значений
/// </summary>
/// <typeparam name="T">любая сравнимая сущность</typeparam>
public abstract class AbstractRange<T> where T : IComparable<T>
{
    /// <summary>
    /// Invariant: the minimum is never greater than the maximum, which the constructor enforces.
    /// </summary>
    private readonly T _minimum;

	private readonly T _maximum;

    private T _currentValue;

    /// <summary>
    ///конструктор 
    /// </summary>
    /// <param name="minimum">минимальное значение</param>
    /// <param name="maximum">максимальное значение</param>
    protected AbstractRange(T minimum, T maximum)
    {
        if (minimum.CompareTo(maximum) > 0)
			throw new ApplicationException("Maximum of range need be bigger then minimum. Minimum: " + minimum + ", maximum: " + maximum);
                
        _minimum = minimum;
        _maximum = maximum;
        // The counter starts at the minimum.
        _currentValue = _minimum;
    }

    /// <summary>
    /// методо определния попадания значениия в диапазон
    /// </summary>
    /// <param name="value">проверяемое значение</param>
    /// <returns>true, если входит в диапазон</returns>
    public bool ContainsValue(T value)
    {
        return _minimum.CompareTo(value) <= 0 && value.CompareTo(_maximum) <= 0;
    }

    /// <summary>
    /// изменение текущего значения и возрат предыдущего
    /// </summary>
    /// <param name="currentValue">текущее значение счетчика</param>
    /// <param name="isIncriment">указатель того надо ли увеличить счетчик</param>
    /// <returns>новое значение счетчика</returns>
    protected abstract T ChangeValue(T currentValue, bool isIncriment);

	/// <summary>
    /// получния текущего значения и его увеличение
    /// </summary>
    /// <returns>текущее значение счетчика</returns>
    public T GetCurrentValueAndIncrement()
    {
        // The lock on this lets several threads share one range counter. Outside code locking the
        // same object can block here.
        lock (this)
        {
            T currentValue = _currentValue;
            // The value returned is the one before the change. Once the maximum is reached, it
            // keeps returning the maximum.
            _currentValue = ChangeValue(_currentValue, true);
			//сброс счетчика,если достигли границы диапазона
			if(_currentValue.CompareTo(_maximum) >= 0 )
				_currentValue = _maximum;
			
            return currentValue;
        }
    }

    /// <summary>
    /// Получние текущего значения и его уменьшение
    /// </summary>
    /// <returns>текущее значение счетчика</returns>
    public T GetCurrentValueAndDecrement()
    {
        lock (this)
        {
            T currentValue = _currentValue;
            // Once the minimum is reached, it keeps returning the minimum.
            _currentValue = ChangeValue(_currentValue, false);
			//сброс счетчика,если достигли границы диапазона
			if(_currentValue.CompareTo(_minimum) <= 0 )
				_currentValue = _minimum;
			
            return currentValue;
        }
    }

    /// <summary>
    /// Аксессор для минимального значения
    /// </summary>
    public T Minimum
    {
        get
        {
            return this._minimum;
        }
    }

    /// <summary>
    /// Аксессор для максимального значения
    /// </summary>
    public T Maximum
    {
        get
        {
            return this._maximum;
        }
    }
}
