/// <summary>
/// One scroller line: an ITextScrollerContent plus a Height that callers measure and store; Text
/// reads content.GetText() on every access.
/// </summary>
public class LineData
{
    private ITextScrollerContent _content;
    private float height;

    public LineData(ITextScrollerContent content)
    {
        _content = content;
    }
    
    public string Text { get { return content.GetText(); } }

    public float Height
    {
        get { return height; }
        set { height = value; }
    }

    public ITextScrollerContent content
    {
        get { return _content; }
    }
}
