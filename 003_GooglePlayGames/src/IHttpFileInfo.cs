/// <summary>
/// Download descriptor: URL, optional MD5 check with its signature, result type, and a settable try
/// count.
/// </summary>
public interface IHttpFileInfo
{
	string Url { get; }
	bool NeedMd5SignValidation { get; }
	string Md5Sign { get; }
	EHttpResultType ResultType { get; }
	int TryDownloadCount { get; set; }
}
