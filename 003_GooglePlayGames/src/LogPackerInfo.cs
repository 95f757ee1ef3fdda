/// <summary>
/// State of packing the log file: done or not, and on success the packed file.
/// </summary>
public class LogPackerInfo
{
    public LogPackerInfo(bool isDone, bool success, string fileName)
    {
        IsDone = isDone;
        Success = success;
        FileName = fileName;
    }

    public bool IsDone { get; private set; }

    public bool Success { get; private set; }

    public string FileName { get; private set; }
}
