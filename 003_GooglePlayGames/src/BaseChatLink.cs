/// <summary>
/// A clickable span of one chat line. StartIndex counts from the start of the whole scroller text:
/// the span's place in its line plus LineOffsetIndex, the offset TextScroller gives the line.
/// </summary>
public abstract class BaseChatLink
{
    private readonly int _startIndexInLine;
    private readonly int _length;

    protected BaseChatLink(int startIndexInLine, int length)
    {
        _startIndexInLine = startIndexInLine;
        _length = length;
    }

    public int StartIndex
    {
        get { return LineOffsetIndex + _startIndexInLine; }
    }

    public int Length
    {
        get { return _length; }
    }

    public int LineOffsetIndex { get; set; }

    public abstract void Execute();
}
