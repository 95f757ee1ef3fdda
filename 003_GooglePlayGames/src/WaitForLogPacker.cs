using UnityEngine;

/// <summary>
/// Packs the client log through DebugMonitoring and waits until it is done; without
/// DebugMonitoring it finishes at once, unsuccessfully.
/// </summary>
public class WaitForLogPacker : CustomYieldInstruction
{
    private LogPackerInfo _info;

    public WaitForLogPacker()
    {
        if (DebugMonitoring.Instance != null)
        {
            DebugMonitoring.Instance.PackLogs();
        }
    }

    public override bool keepWaiting
    {
        get
        {
            _info = DebugMonitoring.Instance != null ? DebugMonitoring.Instance.GetLogPackingInfo() : new LogPackerInfo(true, false, null);
            return !_info.IsDone;
        }
    }

    public bool Success()
    {
        return _info != null && _info.Success;
    }

    public string FileName
    {
        get { return _info != null ? _info.FileName : null; }
    }
}
