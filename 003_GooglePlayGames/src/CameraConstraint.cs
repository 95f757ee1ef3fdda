/*
 * Inspector-set starting pose, pitch range and position bounds that CameraControl applies to the
 * combat camera.
 */
using UnityEngine;

public class CameraConstraint : MonoBehaviour
{
    public Vector3 cameraPos;
    public Vector3 cameraRotation;

    public float minAngle;
    public float maxAngle;
    public Vector3 minPos;
    public Vector3 maxPos;
    public Vector3 lowerMinPos;
    public Vector3 lowermaxPos;
}
