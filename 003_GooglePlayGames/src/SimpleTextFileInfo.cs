/*
 * Describes an unsigned remote file fetched by a fixed address. Each read of Url appends "#" and
 * the current tick count, so consecutive reads differ.
 */
using System;

public class SimpleTextFileInfo : IHttpFileInfo
{
    private readonly string _url;

    public SimpleTextFileInfo(string url)
    {
        _url = url;
    }

    public string Url
    {
        get { return _url + "#" + DateTime.Now.Ticks; }
    }
    
    public bool NeedMd5SignValidation
    {
        get { return false; }
    }

    public string Md5Sign
    {
        get { return null; }
    }

    public virtual EHttpResultType ResultType
    {
        get { return EHttpResultType.Text; }
    }

    /// <summary>
    /// Always 0, and the setter ignores writes, so retries never change the address.
    /// </summary>
    public int TryDownloadCount
    {
        get { return 0; }
        set { }
    }
}
