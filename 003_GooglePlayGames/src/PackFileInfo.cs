/*
 * Describes a remote pack archive, parsed from an update row like its base class, that also tracks
 * which individual files needing update it contains. That tracking drives the choice between
 * downloading the whole pack and downloading the files separately.
 */
using System.Collections.Generic;

public class PackFileInfo : UpdateFileInfo
{
    private readonly IDictionary<string, UpdateFileInfo> _loadedFilesFromPack;
    private int _loadedFilesSize;

    public PackFileInfo(string updateString)
        : base(updateString)
    {
        _loadedFilesFromPack = new Dictionary<string, UpdateFileInfo>();
    }

    /// <summary>
    /// Packs are fetched from the packed root URL rather than the per-file root. The retry count is
    /// passed so the location can vary between attempts.
    /// </summary>
    protected override string GetFileLocation() {
        return FileLocationConsts.GetAutoUpdateRemotePackedRootUrl(TryDownloadCount, false);
    }

    public void AddFile(UpdateFileInfo updateFileInfo)
    {
        // Files are keyed by file name, so a second file with the same name replaces the first in
        // the dictionary.
        _loadedFilesFromPack[updateFileInfo.FileName] = updateFileInfo;
        _loadedFilesSize += updateFileInfo.Size;
    }

    public ICollection<UpdateFileInfo> LoadedFilesFromPack
    {
        get { return _loadedFilesFromPack.Values; }
    }

    public UpdateFileInfo GetUpdateFileInfoByName(string name)
    {
        UpdateFileInfo updateFileInfo;
        return _loadedFilesFromPack.TryGetValue(name, out updateFileInfo) ? updateFileInfo : null;
    }

    public bool IsNeedDownloadAsPack()
    {
        // Whole-pack download is chosen when the needed files make up more than 70% of the pack's
        // size, or when there are at least 20 of them. For example, a 1000-byte pack with 750
        // bytes needed gives 0.75, so the result is true.
        return _loadedFilesSize / (float)Size > 0.7f || _loadedFilesFromPack.Count >= 20;
    }
}
