/*
 * Keeps the newest log lines in a bounded queue and draws them with an FPS text. Log fills the
 * queue from any thread, and OnGUI on the main thread reads it under the same lock. Update
 * averages frames over half-second windows into the text that OnGUI shows when its flag is on.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On-screen log of the last messages and an FPS counter, each shown when enabled. Log may be
/// called from any thread.
/// </summary>
public class DebugConsole : MonoBehaviour, ILogger
{
    /// <summary>
    /// When a 31st line arrives the oldest is dropped, so the screen never holds more than 30.
    /// </summary>
    private const int MAX_LINES = 30;
    private const float FPS_INTERVAL = 0.5f;

    private readonly Queue<string> _lines = new Queue<string>();
    private float _fpsTime;
    private int _frames;
    private string _fps = string.Empty;

    public bool ScreenConsoleEnabled { get; set; }

    public bool ScreenFPSCounterEnabled { get; set; }

    public void Log(LogType type, string message, string stacktrace)
    {
        lock (_lines)
        {
            _lines.Enqueue(type + ": " + message);
            if (_lines.Count > MAX_LINES)
            {
                _lines.Dequeue();
            }
        }
    }

    protected void Update()
    {
        _frames++;
        _fpsTime += Time.deltaTime;
        if (_fpsTime >= FPS_INTERVAL)
        {
            // Example: 31 frames over 0.52 s gives "59.6 FPS", and the window then restarts from
            // zero.
            _fps = (_frames / _fpsTime).ToString("F1") + " FPS";
            _frames = 0;
            _fpsTime = 0f;
        }
    }

    protected void OnGUI()
    {
        if (ScreenFPSCounterEnabled)
        {
            GUI.Label(new Rect(10, 10, 200, 20), _fps);
        }
        if (ScreenConsoleEnabled)
        {
            string text;
            lock (_lines)
            {
                text = string.Join("\n", _lines.ToArray());
            }
            GUI.Label(new Rect(10, 30, Screen.width - 20, Screen.height - 40), text);
        }
    }
}
