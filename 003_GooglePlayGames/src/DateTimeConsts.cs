//общие константы для отображения дат в проекте.

public class DateTimeConsts
{
    //количество секунд в одном дне
    public const int SecondsInDay = 86400;
    //количество секунд в одном часе
    public const int SecondsInHour = 3600;
    //количество секунд в одной минуте
    public const int SecondsInMinute = 60;

    //количество миллисекунд в одном дне
    public const long MillisecondsInDay = 86400000L;

    //количество миллисекунд в одном часе
    public const long MillisecondsInHour = 3600000L;
}
