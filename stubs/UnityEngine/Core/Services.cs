// Stand-in for the Unity engine: Debug, Application, Time, Screen, Input and SystemInfo.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public static class Debug
    {
        public static bool isDebugBuild => EngineLoop.DebugBuild;

        public static void Log(object message) => Write(LogType.Log, message);
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
        public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message);
        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
        public static void LogException(Exception exception) => Write(LogType.Exception, exception, exception?.StackTrace);
        public static void LogException(Exception exception, Object context) => LogException(exception);

        private static void Write(LogType type, object message, string stackTrace = "")
        {
            string text = message is Exception e ? e.GetType().Name + ": " + e.Message : message?.ToString() ?? "Null";
            if (EngineLoop.PrintLogs) EngineLoop.Print(type + ": " + text + (type == LogType.Exception ? "\n" + stackTrace : ""));
            // Messages other than exceptions pass an empty stack trace to the callbacks, where
            // Unity usually passes the calling stack.
            Application.Report(text, stackTrace ?? "", type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        private static LogCallback registered;
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;

        internal static void Report(string condition, string stackTrace, LogType type)
        {
            registered?.Invoke(condition, stackTrace, type);
            logMessageReceived?.Invoke(condition, stackTrace, type);
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
        }

        public static void RegisterLogCallback(LogCallback handler) => registered = handler;
        public static void RegisterLogCallbackThreaded(LogCallback handler) => registered = handler;

        public static string persistentDataPath => EngineLoop.PersistentDataPath;
        public static string dataPath => EngineLoop.DataPath;
        public static string streamingAssetsPath => Path.Combine(EngineLoop.DataPath, "StreamingAssets");
        public static string temporaryCachePath => Path.Combine(EngineLoop.PersistentDataPath, "Cache");
        public static string version => EngineLoop.Version;
        public static string identifier => EngineLoop.Identifier;
        public static string bundleIdentifier => EngineLoop.Identifier;
        public static string unityVersion => "5.6.0f3";
        public static string productName => EngineLoop.Identifier;
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static bool isMobilePlatform => false;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }

        public static RuntimePlatform platform =>
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer :
            RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

        /// <summary>
        /// The address is only printed and is not opened, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) => EngineLoop.Print("OpenURL: " + url);

        /// <summary>
        /// Only a flag is set for the host to read, and nothing stops here, unlike Unity, which
        /// begins shutting the player down.
        /// </summary>
        public static void Quit() => EngineLoop.QuitRequested = true;

        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }

    public static class Time
    {
        private static Stopwatch clock = Stopwatch.StartNew();
        private static double lastReal;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeSinceLevelLoad => time - levelLoadTime;
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime { get; internal set; }
        public static float maximumDeltaTime { get; set; } = 1f / 3f;
        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
        public static int frameCount => Engine.frameCount;
        internal static float levelLoadTime;

        internal static void Advance()
        {
            double now = clock.Elapsed.TotalSeconds;
            float d = (float)(now - lastReal);
            lastReal = now;
            unscaledDeltaTime = d;
            unscaledTime += d;
            deltaTime = Math.Min(d, maximumDeltaTime) * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            clock = Stopwatch.StartNew();
            lastReal = 0;
            time = deltaTime = unscaledTime = unscaledDeltaTime = fixedTime = levelLoadTime = 0;
            timeScale = 1f;
        }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
        public override string ToString() => width + " x " + height + " @ " + refreshRate + "Hz";
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width => EngineLoop.ScreenWidth;
        public static int height => EngineLoop.ScreenHeight;
        public static float dpi => 96f;
        public static bool fullScreen { get; set; }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
    }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, KeypadEnter = 271 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    // no keyboard, mouse or touch: the driver clicks and types through the UI objects
    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount => 0;
        public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
        public static bool GetKey(KeyCode key) => false;
        public static bool GetKeyDown(KeyCode key) => false;
        public static bool GetKeyUp(KeyCode key) => false;
        public static bool GetMouseButton(int button) => false;
        public static bool GetMouseButtonDown(int button) => false;
        public static bool GetMouseButtonUp(int button) => false;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                // The id is the SHA-1 of the machine and user names, written as 40 lower-case hex
                // digits, so two accounts on one machine get different ids, where Unity derives it
                // from the device hardware.
                using (var sha = System.Security.Cryptography.SHA1.Create())
                    return BitConverter.ToString(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName)))
                        .Replace("-", "").ToLowerInvariant();
            }
        }

        public static string deviceModel => RuntimeInformation.OSArchitecture + " PC";
        public static string deviceName => Environment.MachineName;
        public static DeviceType deviceType => DeviceType.Desktop;
        public static string operatingSystem => RuntimeInformation.OSDescription;
        public static string processorType => RuntimeInformation.ProcessArchitecture.ToString();
        public static int processorCount => Environment.ProcessorCount;
        public static int processorFrequency => 0;
        /// <summary>
        /// Shifting by 20 gives megabytes as Unity does, but the count is the memory the garbage
        /// collector may use, which a container or heap limit can make smaller than the physical
        /// memory Unity reports.
        /// </summary>
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
        public static string graphicsDeviceName => "Null Device";
        public static int graphicsDeviceID => 0;
        public static int graphicsMemorySize => 0;
        public static Rendering.GraphicsDeviceType graphicsDeviceType => Rendering.GraphicsDeviceType.Null;
    }
}

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType { OpenGL2 = 0, Direct3D9 = 1, Direct3D11 = 2, Null = 4, OpenGLES2 = 8, OpenGLES3 = 11, Metal = 16, OpenGLCore = 17, Vulkan = 21 }
}
