/// <summary>
/// Carries the single text SimpleHintDialog shows, fixed at construction.
/// </summary>
public class SimpleHintDialogParams
{
    private readonly string _text;

    public SimpleHintDialogParams(string text)
    {
        _text = text;
    }

    public string Text
    {
        get { return _text; }
    }
}
