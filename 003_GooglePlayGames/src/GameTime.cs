using System;

/// <summary>
/// Часы игры, сверенные с сервером: миллисекунды с 1970 года (UTC) по времени сервера
/// </summary>
public class GameTime
{
    public static readonly DateTime Jan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Разница между временем сервера и локальным временем
    /// </summary>
    private static long _serverTimeOffset;

    public static long CurrentTimeMillis()
    {
        return LocalTimeMillis() + _serverTimeOffset;
    }

    public void SetServerTime(long serverTimeMillis)
    {
        _serverTimeOffset = serverTimeMillis - LocalTimeMillis();
    }

    private static long LocalTimeMillis()
    {
        return (long) (DateTime.UtcNow - Jan1st1970).TotalMilliseconds;
    }
}
