/*
 * Collects Unity log output and messages passed to AddMessage into an on-screen scrolling console
 * with an FPS readout. It also copies every line to a UTF-8 text file under the persistent data
 * path. Start hooks the log callback. The callback formats each entry and passes it to AddMessage,
 * which numbers it and timestamps it. The line is then appended to the file and to an in-memory
 * list capped at MaxLineCount. Each OnGUI call lazily builds the box rect and styles, updates and
 * draws the FPS label, and then draws either the full console or a single Show console button.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;

/// <summary>
/// Implements easy to browse log for iPhone and other platforms.
/// </summary>
public class DebugWindow : MonoBehaviour {
    /// <summary>
    /// When autoscroll is on, this is set to LINE_HEIGHT times the message count, so the view moves
    /// to the newest lines.
    /// </summary>
    public Vector2 ScrollPosition = Vector2.zero;
    /// <summary>
    /// The in-memory list drops its oldest entries beyond this count. The log file is never
    /// trimmed.
    /// </summary>
    private const int MaxLineCount = 300;
    /// <summary>
    /// The button row is 40 px tall, so the box starts two lines (40 px) down to sit below it.
    /// </summary>
    private const int LINE_HEIGHT = 20;
    /// <summary>
    /// Sets the box height: 10, 20 or 30 lines give 200, 400 or 600 px.
    /// </summary>
    private int _lineCount = 10;
    private readonly List<string> _messages = new List<string>();
    /// <summary>
    /// Null until the first OnGUI call builds it.
    /// </summary>
    private Rect? _boxRect;
    private GUIStyle _boxStyle, _buttonStyle;
    /// <summary>
    /// Sequence number for top-level messages, reset by Clear. Stack frame lines pass 0 and get a
    /// tab instead of a number.
    /// </summary>
    private int _counter;
    private bool _autoScroll = true, _consoleShowing;
    private string _path;
    private const float UpdateInterval = 0.5F;
 
    private float _accum;     // FPS accumulated over the interval
    private int _frames;      // Frames drawn over the interval
    private float _timeleft = UpdateInterval; // Left time for current interval
 
    private string _fpsString;
 
    public void Start() {
        // Only one log callback is held. OnDestroy clears it by registering null.
        Application.RegisterLogCallback(DefaultOutputHandler);
        _path = Path.Combine(Application.persistentDataPath, SystemConsts.LOG_FILE_NAME);
        // Runs after _path is set because CycleMessage writes to _path. The file it creates is
        // deleted just below, so this line appears on screen but not in the file.
        AddMessage("Log path:" + _path);
        if (File.Exists(_path)) {
            File.Delete(_path);
        }
    }

    public void OnDestroy() {
        Application.RegisterLogCallback(null);
    }

    /// <summary>
    /// GUI.skin may only be used inside OnGUI, so the styles are built here on the first frame
    /// rather than in Start.
    /// </summary>
    private void RecalculateRectsAndStyles() {
        if (_boxRect == null) {
            // RefreshBoxRect also rebuilds the box style, so the next check finds it already set.
            RefreshBoxRect();
        }
        if (_boxStyle == null) {
            RefreshBoxStyle();
        }
        if (_buttonStyle == null) {
            RefreshButtonStyle();
        }
    }
 
    public void OnGUI() {
        RecalculateRectsAndStyles();
        ShowFPS();
        ShowConsole();
    }

    private void ShowConsole() {
        if (_consoleShowing) {
            if (GUI.Button(new Rect(Screen.width - 100, 0, 100, 40), "Hide console", _buttonStyle)) {
                _consoleShowing = false;
            }
            if(GUI.Button(new Rect(Screen.width - 200, 0, 100, 40), "Clear", _buttonStyle))
            {
                _messages.Clear();
                _counter = 0;
                ScrollPosition = Vector2.zero;
                // Returning skips the rest of this frame's drawing. The empty console is drawn on
                // the next frame.
                return;
            }
            if (_autoScroll) {
                if (GUI.Button(new Rect(Screen.width - 300, 0, 100, 40), "Autoscroll on", _buttonStyle)) {
                    _autoScroll = false;
                }
            } else {
                if (GUI.Button(new Rect(Screen.width - 300, 0, 100, 40), "Autoscroll off", _buttonStyle)) {
                    _autoScroll = true;
                    // Turning autoscroll back on jumps straight to the newest line.
                    ScrollPosition.y = LINE_HEIGHT * _messages.Count;
                }
            }
            if(GUI.Button(new Rect(0,0,100,40), "10 Lines", _buttonStyle))
                SetNewLineCount(10);
            if(GUI.Button(new Rect(100,0,100,40), "20 Lines", _buttonStyle))
                SetNewLineCount(20);
            if(GUI.Button(new Rect(200,0,100,40), "30 Lines", _buttonStyle))
                SetNewLineCount(30);
            
            Rect boxRect = _boxRect ?? new Rect();
            GUI.Box(boxRect, string.Empty, _boxStyle);

            if (_messages.Count > 0) {
                // Content height grows by one line per message. The width leaves room for the 30
                // px scrollbar set in RefreshBoxStyle.
                var scrollViewRect = new Rect(boxRect.x, boxRect.y, boxRect.width - 35, LINE_HEIGHT * _messages.Count);
                if(ScrollPosition.y < 0)
                    ScrollPosition.y = 0;
                ScrollPosition = GUI.BeginScrollView(boxRect, ScrollPosition, scrollViewRect, false, false);
                
                var labelRect = new Rect(5, LINE_HEIGHT * 2, Screen.width - 30, LINE_HEIGHT);
                for (int i = 0; i < _messages.Count; i++) {
                    // Message i is placed at y = 40 + 20 * i, so the third message (i = 2) sits at
                    // 80.
                    labelRect.y = LINE_HEIGHT * 2 + LINE_HEIGHT * i;
                    GUI.Label(labelRect, _messages[i]);
                }
                GUI.EndScrollView();
            }
        } else {
            // This button uses the default skin, not _buttonStyle.
            var labelRect = new Rect(Screen.width - 100, 0, 100, 40);
            if (GUI.Button(labelRect, "Show console")) {
                _consoleShowing = true;
            }
        }
    }

    /// <summary>
    /// Averages per-frame FPS (timeScale / deltaTime) over 0.5 s windows. At 0.02 s frames with
    /// timeScale 1, each frame adds 50. After 25 frames, 1250 / 25 gives 50, shown in green. Below
    /// 25 is yellow and below 10 is red. _fpsString stays null until the first window ends.
    /// </summary>
    private void ShowFPS() {
        _timeleft -= Time.deltaTime;
        _accum += Time.timeScale/Time.deltaTime;
        ++_frames;
        
        if(_timeleft <= 0.0)
        {
            var fps = (_accum / _frames);
            var color = fps < 10 ? "red" : (fps < 25 ? "yellow" : "green");
            var sb = new StringBuilder("<color=");
            sb.Append(color);
            sb.Append(">FPS ");
            sb.Append(fps);
            sb.Append("</color>");
            _fpsString = sb.ToString();
            _timeleft = UpdateInterval;
            _accum = 0.0F;
            _frames = 0;
        }
        GUI.Label(new Rect(0, 0, 100, 20), _fpsString, _buttonStyle);
    }

    private void RefreshButtonStyle() {
        _buttonStyle = new GUIStyle(GUI.skin.button);
        _buttonStyle.normal.background = MakeTex(100, 20, new Color(0f, 0f, 0f, 0.8f));
    }

    private void RefreshBoxRect() {
        _boxRect = new Rect(0, 2 * LINE_HEIGHT, Screen.width, _lineCount * LINE_HEIGHT);
        RefreshBoxStyle();
    }

    private void RefreshBoxStyle() {
        _boxStyle = new GUIStyle(GUI.skin.box);
        // The texture matches the box size, for example 1080 × 200 = 216000 pixels at 1080 px
        // width. The scrollbar widths are set on the shared GUI.skin.
        _boxStyle.normal.background = MakeTex(Screen.width, _lineCount * LINE_HEIGHT, new Color(0f, 0f, 0f, 0.8f));
        GUI.skin.verticalScrollbar.fixedWidth = 30;
        GUI.skin.verticalScrollbarThumb.fixedWidth = 30;
    }

    private string PrepareLogString(string str) {
        // Null passes through unchanged. An empty string becomes readable text so a red line never
        // looks blank.
        return str == null ? null : (str.Length == 0 ? "empty string" : str);
    }
 
    private void DefaultOutputHandler(string condition, string stackTrace, LogType type)
    {
        // Asserts and exceptions produce four red lines plus a managed stack trace captured inside
        // this callback. Every other type produces one plain line.
        if (type == LogType.Assert || type == LogType.Exception)
        {
            AddMessage("<color=red>Exception</color>");
            AddMessage("<color=red>Type:" + PrepareLogString(type.ToString()) + "</color>");
            AddMessage("<color=red>Condition:" + PrepareLogString(condition) + "</color>");
            AddMessage("<color=red>Built-in stackTrace:" + PrepareLogString(stackTrace) + "</color>");
            AddStackTrace();
            return;
        }
        AddMessage(type + " " + condition + " " + stackTrace);
    }
 
    private Texture2D MakeTex(int width, int height, Color col) {
        Color[] pix = new Color[width * height];
        for(int i = 0; i < pix.Length; i++)
            pix[i] = col;
     
        var result = new Texture2D(width, height);
        result.SetPixels(pix);
        result.Apply();
     
        return result;
    }

    private void SetNewLineCount(int count) {
        _lineCount = count;
        RefreshBoxRect();
        while (_messages.Count > MaxLineCount)
        {
            _messages.RemoveAt(0);
        }
        if (_autoScroll)
            ScrollPosition.y = LINE_HEIGHT * _messages.Count;
    }

    /// <summary>
    /// The line goes to the file before the list, so the file keeps every message even after the
    /// list trims its oldest ones.
    /// </summary>
    private void CycleMessage(string message) {
        if (!File.Exists(_path)) {
            File.WriteAllText(_path, message + Environment.NewLine, Encoding.UTF8);
        } else {
            File.AppendAllText(_path, message + Environment.NewLine, Encoding.UTF8);
        }
        _messages.Add(message);
        while (_messages.Count > MaxLineCount)
        {
            _messages.RemoveAt(0);
        }
    }

    private void InternalAddMessage(int counter, string message) {
        if (counter > 0) {
            // Top-level lines are prefixed with the counter and local time to the millisecond.
            // Continuation lines (counter 0) are indented with a tab.
            CycleMessage(counter + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message);
        } else {
            CycleMessage("\t" + message);
        }
        if (_autoScroll) {
            ScrollPosition.y = LINE_HEIGHT * _messages.Count;
        }
    }
 
    public void AddMessage(string message)
    {
        _counter++;
        InternalAddMessage(_counter, message);
    }
 
    /// <summary>
    /// The header takes a new number. Each frame follows as an unnumbered continuation, except
    /// frames of AddStackTrace itself. StackTrace(true) asks for file and line info, which may come
    /// out empty or zero without symbols.
    /// </summary>
    public void AddStackTrace() {
        _counter++;
        InternalAddMessage(_counter, "<color=red>Stack trace:</color>");
        var st = new StackTrace(true);
        for (var i = 0; i < st.FrameCount; ++i) {
            var frame = st.GetFrame(i);
            if (frame.GetMethod().Name != "AddStackTrace") {
                InternalAddMessage(0,
                    "<color=red>" + frame.GetMethod().Name + " in file " + frame.GetFileName() + ":" + frame.GetFileLineNumber() + "</color>");
            }
        }
    }
}
