/*
 * Saves a downloaded update file under the asset bundle location on a background thread. A pack is
 * read as a tar archive: its entries are matched by name against the pack's file list, checked
 * against their expected MD5 and saved one at a time. Anything that is not a pack is saved as a
 * single file. Files ending in .gz are unpacked into .assetbundle files. Each saved file is
 * registered with CreateSystemFileCallback and has its original row written to the shared log, and
 * after Start the caller polls Finished and Error.
 */
using System;
using System.IO;
using System.Threading;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;

public class FileSaverThread
{
    /// <summary>
    /// Only stores its inputs; no work runs until Start.
    /// </summary>
    public FileSaverThread(UpdateFileInfo updateFileInfo, byte[] bytes, StreamWriter logWriter)
    {
        _updateFileInfo = updateFileInfo;
        _bytes = bytes;
        _logWriter = logWriter;
    }

    public void Start()
    {
        // Save runs on a new thread, so Start returns at once and completion is seen only through
        // Finished.
        Thread thread = new Thread(Save);
        thread.Start();
    }

    private void Save()
    {
        // Any exception, including an MD5 mismatch, stops the loop and leaves its message in
        // Error; files already saved stay on disk and in the log.
        try
        {
            PackFileInfo packFileInfo = _updateFileInfo as PackFileInfo;
            if (packFileInfo != null)
            {
                using (MemoryStream inMemStream = new MemoryStream(_bytes))
                {
                    using (TarInputStream tarStream = new TarInputStream(inMemStream))
                    {
                        TarEntry entry;
                        while ((entry = tarStream.GetNextEntry()) != null)
                        {
                            // Folders are created per file in SaveSingleFile, so directory entries
                            // are not needed.
                            if (entry.IsDirectory)
                            {
                                continue;
                            }
                            string entryNameClean = entry.Name;
                            // Substring(2) removes the leading "./", so an entry named ".//a.bin"
                            // is looked up as "/a.bin".
                            if (entryNameClean.StartsWith(".//"))
                            {
                                entryNameClean = entryNameClean.Substring(2);
                            }

                            UpdateFileInfo updInfo = packFileInfo.GetUpdateFileInfoByName(entryNameClean);
                            // Entries with no match in the pack list are skipped without being
                            // written.
                            if (updInfo != null)
                            {
                                using (MemoryStream fileMemStream = new MemoryStream())
                                {
                                    tarStream.CopyEntryContents(fileMemStream);
                                
                                    byte[] entryContent = fileMemStream.ToArray();
                                    // CalculateMd5 returns uppercase hex, so the comparison
                                    // ignores case to accept list values in either case.
                                    string entryContentMD5 = SecurityUtils.CalculateMd5(entryContent);
                                    if (!entryContentMD5.Equals(updInfo.Md5Sign, StringComparison.OrdinalIgnoreCase))
                                    {
                                        throw new ApplicationException("Not valid MD5 for file " + updInfo.FileName + " from pack " + _updateFileInfo.FileName + ": entryContentMD5 " + entryContentMD5 + ", md5list value " + updInfo.Md5Sign);
                                    }
                                    SaveSingleFile(updInfo.FileName, entryContent, updInfo.OriginalRow);
                                    fileMemStream.Close();
                                }
                            }
                        }
                        tarStream.Close();
                    }
                    inMemStream.Close();
                }
            }
            else
            {
                SaveSingleFile(_updateFileInfo.FileName, _bytes, _updateFileInfo.OriginalRow);
            }
        }
        catch (Exception e)
        {
            _error = e.Message;
        }
        // Set after both success and failure, and after _error is written, so Error is final once
        // Finished is true.
        _finished = true;
    }

    private void SaveSingleFile(string fileName, byte[] content, string originalRow)
    {
        // Creates the target folder, writes the content, registers the file, then appends
        // originalRow to the log.
        string fileNameWithLocation = FileLocationConsts.GetAssetBundlePath(fileName);

        string directory = Path.GetDirectoryName(fileNameWithLocation);
        if (directory != null && !Directory.Exists(directory))
        {
            Directory.CreateDirectory(directory);
        }

        string extension = Path.GetExtension(fileNameWithLocation);
        // The extension test ignores case. "x.gz" is unpacked into "x.assetbundle", and the
        // compressed file itself is never written.
        if (".gz".Equals(extension, StringComparison.OrdinalIgnoreCase))
        {
            string fileNameUnpacked = Path.ChangeExtension(fileNameWithLocation, ".assetbundle");
            using (MemoryStream memoryStream = new MemoryStream(content))
            {
                byte[] fileByteArray = new byte[4096];
                using (FileStream fileStream = new FileStream(fileNameUnpacked, FileMode.Create))
                {
                    using (GZipInputStream unzippedFile = new GZipInputStream(memoryStream))
                    {
                        // Streams the unpacked data into the file through a 4096-byte buffer.
                        ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(unzippedFile, fileStream, fileByteArray);
                    }
                    fileStream.Close();
                }
                memoryStream.Close();
                CreateSystemFileCallback.Instance.AddFile(fileNameUnpacked);
            }
        }
        else
        {
            File.WriteAllBytes(fileNameWithLocation, content);
            CreateSystemFileCallback.Instance.AddFile(fileNameWithLocation);
        }

        // The row is logged only after its file is written, and each row is flushed at once so it
        // is kept even if a later entry fails.
        _logWriter.WriteLine(originalRow);
        _logWriter.Flush();
    }

    public bool Finished
    {
        get { return _finished; }
    }

    public string Error
    {
        get { return _error; }
    }

    private readonly UpdateFileInfo _updateFileInfo;
    private readonly byte[] _bytes;

    private readonly StreamWriter _logWriter;

    /// <summary>
    /// Volatile, so a thread polling these fields sees the worker thread's writes.
    /// </summary>
    private volatile string _error;
    private volatile bool _finished;
}
