/// <summary>
/// Same as SimpleTextFileInfo, but requests the download as binary.
/// </summary>
public class SimpleBinaryFileInfo : SimpleTextFileInfo
{
    public SimpleBinaryFileInfo(string url)
        : base(url)
    {
    }

    public override EHttpResultType ResultType
    {
        get { return EHttpResultType.Binary; }
    }
}
