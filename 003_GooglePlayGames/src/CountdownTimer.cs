/*
 * Shows a mm:ss countdown to the deadline set by SetTime, redrawing the text only when the
 * whole-second remainder changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountdownTimer : MonoBehaviour
{
    public Text TimerText;
    private long _timeout;
    private long _remain;

    public void SetTime(long waitTime)
    {
        _timeout = waitTime + GameTime.CurrentTimeMillis();
    }
    public void Update()
    {
        // Zero means SetTime has not been called yet, so nothing is drawn.
        if (_timeout != 0)
        {
            long secRemain = (_timeout - GameTime.CurrentTimeMillis()) / 1000;
            if (_remain != secRemain)
            {
                _remain = secRemain;
                long min = _remain / 60;
                long sec = _remain % 60;
                // After the deadline, negative seconds are shown as 00.
                if (sec < 0) sec = 0;

                TimerText.text = min.ToString("D2") + ":" + sec.ToString("D2");
            }
        }
    }
}
