/*
 * Relays an animation callback to subscribers of EndCloseButtonAnimatioEvent, and does nothing
 * when there are none.
 */
using UnityEngine;

public class BaseCommandButtonStateSwitcherEventDispatcher : MonoBehaviour
{
    public event System.Action EndCloseButtonAnimatioEvent;

    public void OnEndCloseButtonAnimation()
    {
        if (EndCloseButtonAnimatioEvent != null) {
            EndCloseButtonAnimatioEvent();
        }
    }
}
