/*
 * Parses one update-list row of space-separated fields: name, MD5, size and version. The result is
 * exposed as a signed binary download whose URL embeds the version before the extension.
 */
using System;
using UnityEngine;

public class UpdateFileInfo : IHttpFileInfo
{
    private readonly string _urlPart;
    private readonly bool _valid;

    public UpdateFileInfo(string updateString)
    {
        try
        {
            OriginalRow = updateString;
            string[] strings = updateString.Split(' ');
            FileName = strings[0];
            // Anything from the first "#" on is dropped from FileName, but the raw field is kept
            // in _urlPart for names without an extension.
            int index = FileName.IndexOf("#", StringComparison.OrdinalIgnoreCase);
            if (index >= 0)
            {
                FileName = FileName.Substring(0, index);
            }
            _urlPart = strings[0];
            Md5Sign = strings[1];
            // Fewer than four fields, or a size that is not an integer, throws. The throw is
            // caught below, which marks the row invalid and leaves the later properties unset.
            Size = int.Parse(strings[2]);
            Version = strings[3];
            _valid = true;
        }
        catch (Exception e)
        {
            Debug.LogWarning(string.Format("Error parsing updateFileInfo string : {0}. Row ignoring.", updateString));
            Debug.LogWarning(e);
            _valid = false;
        }
    }

    protected virtual string GetFileLocation()
    {
        return FileLocationConsts.GetAutoUpdateRemoteRootUrl(TryDownloadCount, false);
    }

    public string Url
    {
        get
        {
            // For example, the name "ui/a.png" with version "7" gives the root followed by
            // "ui/a____7.png". A name without a dot uses the raw first field instead.
            int lastDotPos = FileName.LastIndexOf(".", StringComparison.OrdinalIgnoreCase);
            if (lastDotPos >= 0)
            {
                // parsed file - add version to file name
                string nameNonExtension = FileName.Substring(0, lastDotPos);
                string extension = FileName.Substring(lastDotPos);
                return string.Format("{0}{1}____{2}{3}",
                    GetFileLocation(),
                    nameNonExtension,
                    Version,
                    extension);
            }
            return GetFileLocation() + _urlPart;
        }
    }

    public bool NeedMd5SignValidation
    {
        get { return true; }
    }

    public string Md5Sign { get; private set; }

    public EHttpResultType ResultType
    {
        get { return EHttpResultType.Binary; }
    }

    public int TryDownloadCount { get; set; }

    public string Version { get; private set; }

    public int Size { get; private set; }

    public string OriginalRow { get; private set; }

    public string FileName { get; private set; }

    public bool Valid
    {
        get
        {
            return _valid;
        }
    }

    public override string ToString()
    {
        return String.Format("FileName: {0}, Md5Sign: {1}, Version: {2}",
            Url,
            Md5Sign,
            Version);
    }
}
