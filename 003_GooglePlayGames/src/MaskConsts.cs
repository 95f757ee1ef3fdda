//Константы для использования в маске
public class MaskConsts
{
    /// <summary>
    /// Base bit for building masks with shifts. Use the long form for bits 32 and above.
    /// </summary>
    public const long ONE_LONG = 1;

    public const int ONE_INT = 1;
}
