/*
 * Tweens an object to a point as soon as target is assigned, optionally spinning it at the same
 * time, and raises FinishEvent with itself when the move completes.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class ArrowMover : MonoBehaviour
{
    public event Action<ArrowMover> FinishEvent;
    private static readonly Vector3 RotationEndValue = new Vector3(380, 0, 0);

    private Vector3 _target;

    public bool needRotate;

    public int Divider = 20;

    public Vector3 target
    {
        set
        {
            float distance = Vector3.Distance(transform.position, value);
            // Duration is distance divided by Divider with a 0.2 second floor: a distance of 10
            // with Divider 20 takes 0.5 seconds, and a distance of 2 takes 0.2 seconds rather than
            // 0.1.
            float time = Mathf.Max(0.2f, distance / Divider);
            if (needRotate)
            {
                // Adds 380 degrees around the local X axis over the same duration as the move.
                transform.DOLocalRotate(RotationEndValue, time, RotateMode.LocalAxisAdd);
            }
            transform.DOMove(value, time).OnComplete(() =>
            {
                if (FinishEvent != null)
                {
                    FinishEvent(this);
                }
            });
            _target = value;
        }

        get { return _target; }
    }
}
