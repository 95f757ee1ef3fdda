/*
 * Writes timestamped log lines to a file that the constructor creates anew, and on request gzips a
 * copy of that file on a background thread. One lock guards the writer and the two packing flags,
 * so Log, PackLogs, GetLogPackingInfo and Dispose can be called from any thread. A caller starts
 * packing with PackLogs and polls GetLogPackingInfo until it reports done. After Dispose, Log
 * writes nothing.
 */
using System;
using System.IO;
using System.Threading;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.GZip;
using UnityEngine;

/// <summary>
/// Writes the client log to logs/log.txt (started anew on each run) and packs it to
/// logs/log.txt.gz on a thread for the feedback form. Log may be called from any thread.
/// </summary>
public class DebugFileLogger : ILogger, IDisposable
{
    private readonly object _sync = new object();
    private readonly string _logFileName;
    private StreamWriter _writer;
    private bool _packing;
    private bool _packSuccess;

    public DebugFileLogger()
    {
        Directory.CreateDirectory(FileLocationConsts.LOCAL_LOGS_DIRECTORY);
        _logFileName = Path.Combine(FileLocationConsts.LOCAL_LOGS_DIRECTORY, SystemConsts.LOG_FILE_NAME);
        // FileShare.ReadWrite lets Pack open the same file for reading while this writer still
        // holds it open.
        var stream = new FileStream(_logFileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
        // AutoFlush writes each line through after every call, so lines already logged are in the
        // file when Pack reads it.
        _writer = new StreamWriter(stream) {AutoFlush = true};
    }

    private string PackedFileName
    {
        get { return _logFileName + ".gz"; }
    }

    public void Log(LogType type, string message, string stackTrace)
    {
        lock (_sync)
        {
            if (_writer == null)
            {
                return;
            }
            _writer.WriteLine("{0:HH:mm:ss.fff} [{1}] {2}", DateTime.Now, type, message);
            // Only failures carry their stack trace into the file.
            if (type != LogType.Log && type != LogType.Warning && !string.IsNullOrEmpty(stackTrace))
            {
                _writer.WriteLine(stackTrace);
            }
        }
    }

    /// <summary>
    /// Does nothing while an earlier packing still runs.
    /// </summary>
    public void PackLogs()
    {
        lock (_sync)
        {
            if (_packing)
            {
                return;
            }
            _packing = true;
            // Clearing the success flag here makes GetLogPackingInfo report not done and no file
            // until the new run finishes.
            _packSuccess = false;
        }
        new Thread(Pack) {IsBackground = true}.Start();
    }

    public LogPackerInfo GetLogPackingInfo()
    {
        lock (_sync)
        {
            return new LogPackerInfo(!_packing, _packSuccess, _packSuccess ? PackedFileName : null);
        }
    }

    private void Pack()
    {
        var success = false;
        try
        {
            using (var source = new FileStream(_logFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var target = new GZipOutputStream(File.Create(PackedFileName)))
            {
                StreamUtils.Copy(source, target, new byte[4096]);
            }
            success = true;
        }
        catch (Exception e)
        {
            // The failure goes through Log into the log file itself. The flags below are still
            // reset, so the run reports done without success.
            Log(LogType.Exception, "Log packing failed: " + e.Message, e.StackTrace);
        }
        lock (_sync)
        {
            _packSuccess = success;
            _packing = false;
        }
    }

    public void Dispose()
    {
        lock (_sync)
        {
            if (_writer != null)
            {
                _writer.Dispose();
                _writer = null;
            }
        }
    }
}
