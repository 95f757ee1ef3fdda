/*
 * Shakes the main camera for half a second with strength 1 on each axis, and does nothing when
 * there is no main camera.
 */
using DG.Tweening;
using UnityEngine;

public class CameraShaker : MonoBehaviour
{
    public void Shake()
    {
        if (Camera.main != null)
        {
            Camera.main.DOShakePosition(0.5f, new Vector3(1, 1, 1));
        }
    }
}
