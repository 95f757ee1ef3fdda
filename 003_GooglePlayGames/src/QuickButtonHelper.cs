/// <summary>
/// A button fits a round if its Phase is 3 or equals that round's byte value.
/// </summary>
public static class QuickButtonHelper
{
    public static bool CheckRoundType<K>(K button, RoundType roundType)
        where K : IQuickButton
    {
        return button.Phase == 3 || button.Phase == (byte)roundType;
    }
}
