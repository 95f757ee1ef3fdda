/*
 * Sets up logging for the app: on Start it builds a file logger, which first writes a block of
 * system and device details, and, in debug builds or when forced from the inspector, an on-screen
 * console that may also show an FPS counter. All Unity log messages are then routed to every
 * logger, starting with a line carrying the client version. OnDestroy unhooks the log callback and
 * disposes loggers that need it, and the static Instance exposes log packing from the file logger.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public class DebugMonitoring : MonoBehaviour
{
    private static DebugMonitoring _instance;
    private DebugFileLogger _fileLogger;
    private ILogger[] _loggers;

    [SerializeField] protected bool ForceConsoleEnabled;
    [SerializeField] protected bool ForceFPSCounterEnabled;


    public static DebugMonitoring Instance
    {
        get { return _instance; }
    }

    protected void Awake()
    {
        // The last instance to wake replaces any earlier one; there is no duplicate check.
        _instance = this;
    }

    protected void Start()
    {
        ILogger consoleLogger = PrepareConsoleLogger();
        _fileLogger = PrepareFileLogger();

        // The file logger is always at index 0 and the console at index 1 when present; e.g. a
        // release build with both inspector flags off gets a one-element array.
        int loggersCount = consoleLogger == null ? 1 : 2;

        _loggers = new ILogger[loggersCount];
        _loggers[0] = _fileLogger;
        if (consoleLogger != null)
        {
            _loggers[1] = consoleLogger;
        }

        // Hooked only after the array is filled, so the handler never sees an empty list; the
        // threaded variant can invoke it off the main thread.
        Application.logMessageReceivedThreaded += DefaultOutputHandler;

        Log(LogType.Log, string.Format("New age client (version {0:G}) started.", Unity3DHelper.GetClientVersion()), string.Empty);
    }

    private ILogger PrepareConsoleLogger()
    {
        // Console and FPS counter are enabled independently, so one DebugConsole may be added with
        // only the counter on.
        bool enableConsole = Debug.isDebugBuild || ForceConsoleEnabled;
        bool enableFPSCounter = Debug.isDebugBuild || ForceFPSCounterEnabled;

        if (enableConsole || enableFPSCounter)
        {
            DebugConsole consoleInternal = gameObject.AddComponent<DebugConsole>();
            consoleInternal.ScreenConsoleEnabled = enableConsole;
            consoleInternal.ScreenFPSCounterEnabled = enableFPSCounter;

            return consoleInternal;
        }

        return null;
    }

    private DebugFileLogger PrepareFileLogger()
    {
        DebugFileLogger logger = new DebugFileLogger();

        string systemInfo = GetSystemInfo();
        // The system info block is written before any forwarded messages, so it heads the log.
        logger.Log(LogType.Log, systemInfo, string.Empty);

        return logger;
    }

    private void DefaultOutputHandler(string condition, string stacktrace, LogType type)
    {
        Log(type, condition, stacktrace);
    }

    private void Log(LogType type, string message, string stacktrace)
    {
        foreach (ILogger logger in _loggers)
        {
            logger.Log(type, message, stacktrace);
        }
    }

    protected void OnDestroy()
    {
        Application.logMessageReceivedThreaded -= DefaultOutputHandler;
        foreach (ILogger logger in _loggers)
        {
            IDisposable disposableLogger = logger as IDisposable;
            if (disposableLogger != null)
            {
                disposableLogger.Dispose();
            }
        }
    }

    private string GetSystemInfo()
    {
        StringBuilder sb = new StringBuilder();

        sb.AppendLine("------- GENERAL INFO: -------");
        sb.Append("Client version: ").AppendLine(Unity3DHelper.GetClientVersionForDisplay());
        sb.Append("Player version: ").AppendLine(Application.unityVersion);
        sb.Append("Platform: ").AppendLine(Application.platform.ToString());
        sb.Append("Operating system: ").AppendLine(SystemInfo.operatingSystem);

        sb.AppendLine("------- DEVICE INFO: -------");
        sb.Append("Device model: ").AppendLine(SystemInfo.deviceModel);
        sb.Append("Device name: ").AppendLine(SystemInfo.deviceName);
        sb.Append("Device type: ").AppendLine(SystemInfo.deviceType.ToString());
        sb.Append("Processor type: ").AppendLine(SystemInfo.processorType);
        sb.Append("Processor count: ").AppendLine(SystemInfo.processorCount.ToString());
        sb.Append("Processor frequency: ").AppendLine(SystemInfo.processorFrequency.ToString());
        sb.Append("System memory size: ").AppendLine(SystemInfo.systemMemorySize.ToString());

        sb.AppendLine("------- GRAPHIC INFO: -------");
        sb.Append("Graphic device identifier: ").AppendLine(SystemInfo.graphicsDeviceID.ToString());
        sb.Append("Graphic device name: ").AppendLine(SystemInfo.graphicsDeviceName);
        sb.Append("Graphic device type: ").AppendLine(SystemInfo.graphicsDeviceType.ToString());
        sb.Append("Graphic memory size: ").AppendLine(SystemInfo.graphicsMemorySize.ToString());
        // dpi is formatted with the invariant culture so the decimal separator stays a dot
        // whatever the device locale.
        sb.Append("Current game resolution: ").Append(Screen.width).Append(" x ").Append(Screen.height).Append(" @ ").Append(Screen.dpi.ToString(CultureInfo.InvariantCulture)).AppendLine("dpi");
        sb.Append("Current device resolution: ").AppendLine(Screen.currentResolution.ToString());
        sb.Append("Fullscreen: ").AppendLine(Screen.fullScreen.ToString());

        sb.AppendLine("-----------------------------");

        return sb.ToString();
    }

    /// <summary>
    /// Both packing calls rely on Start having created the file logger.
    /// </summary>
    public void PackLogs()
    {
        _fileLogger.PackLogs();
    }

    public LogPackerInfo GetLogPackingInfo()
    {
        return _fileLogger.GetLogPackingInfo();
    }
}
