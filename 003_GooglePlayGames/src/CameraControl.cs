/*
 * Moves the combat camera from touch gestures. A pan slides it over the x/z plane, and a pinch
 * moves it along its view direction and then tilts it around the floor point it looks at. Start
 * applies a CameraConstraint, taken from this object if none was set, and registers both
 * recognizers with TouchKit; OnDestroy removes them. Each proposed position goes through
 * checkConstraints, which rejects it, accepts it or, on zoom, clamps it. Accepted moves raise
 * CameraPositionChangedEvent so screen-space labels can follow.
 */
using System;


using UnityEngine;

/**
 * Camera control for combat view.
 */
public class CameraControl : BaseUserInput
{
    /// <summary>
    /// Raised after a pan or pinch moves the camera; LifeChangeDisplay shifts its labels on it.
    /// </summary>
    public event Action CameraPositionChangedEvent;

    /// <summary>
    /// Raised after each tilt attempt once a floor hit is found, including attempts whose rotation
    /// was undone.
    /// </summary>
    public event Action CameraRotationChangedEvent;
    
    private CameraConstraint constraint;
    
    /// <summary>
    /// Half the allowed pitch range, set in SetConstraint and used to scale pinch tilt; minAngle 30
    /// and maxAngle 60 give 15.
    /// </summary>
    private float angleStep;

    /// <summary>
    /// World units of movement per unit of gesture delta; changeCameraAngle also uses it to scale
    /// tilt degrees.
    /// </summary>
    public const float CAMERA_MOVE_STEP = 0.02f;

    private TKPanRecognizer recognizerPan;

    private TKPinchRecognizer recognizerPinch;

    private void fireCameraChangedEvent()
    {
        if(CameraPositionChangedEvent != null)
        {
            CameraPositionChangedEvent();
        }
    }

    private void fireCameraRotationChangedEvent()
    {
        if(CameraRotationChangedEvent != null)
        {
            CameraRotationChangedEvent();
        }
    }

    private void changeCameraAngle(float delta)
    {
        // Negligible deltas are ignored, so tiny pinch jitter neither rotates the camera nor fires
        // the rotation event.
        if(Math.Abs(delta) < 1e-05) return;

        Vector3 hit;

        // The tilt pivots on the floor point under the view center; with no floor hit nothing
        // changes and no event fires.
        if(findFloorHit(out hit))
        {
            Vector3 lastAngle = cameraTransform.rotation.eulerAngles;

            Vector3 lastPos = cameraTransform.position;

            // Rotates about the world left axis by delta * 0.06 degrees, so a delta of 50 tilts 3
            // degrees.
            cameraTransform.RotateAround(hit, Vector3.left, delta * CAMERA_MOVE_STEP * 3.0f);

            Vector3 newRotation = cameraTransform.rotation.eulerAngles;

            // A pitch outside minAngle..maxAngle restores the saved pose. eulerAngles reports x in
            // the 0 to 360 range, so an upward pitch reads as a large value.
            if(newRotation.x < constraint.minAngle || newRotation.x > constraint.maxAngle)
            {
                cameraTransform.rotation = Quaternion.Euler(lastAngle);

                cameraTransform.position = lastPos;
            }
            else
            {
                // If the orbit pushed the camera past minPos.z, it is put back at minPos.z and
                // lowered by the overshoot times tan(pitch); at 45 degrees, an overshoot of 2
                // lowers it by 2. If that goes below minPos.y, the whole tilt is undone.
                if(cameraTransform.position.z < constraint.minPos.z)
                {
                    float deltaMin = Mathf.Abs(cameraTransform.position.z - constraint.minPos.z);

                    float newY = cameraTransform.position.y - deltaMin * Mathf.Tan(cameraTransform.rotation.eulerAngles.x * Mathf.Deg2Rad);

                    if(newY < constraint.minPos.y)
                    {
                        cameraTransform.position = lastPos;

                        cameraTransform.rotation = Quaternion.Euler(lastAngle);
                    }
                    else
                    {
                        cameraTransform.position = new Vector3(cameraTransform.position.x, newY, constraint.minPos.z);
                    }
                }
                else if(cameraTransform.position.y > constraint.maxPos.y)
                {
                    // Above maxPos.y the camera is dropped to that height and moved forward by
                    // overshoot / tan(pitch); a result past maxPos.z undoes the tilt.
                    float deltaMax = Mathf.Abs(cameraTransform.position.y - constraint.maxPos.y);

                    float newZ = cameraTransform.position.z + deltaMax / Mathf.Tan(cameraTransform.rotation.eulerAngles.x * Mathf.Deg2Rad);

                    if(newZ > constraint.maxPos.z)
                    {
                        cameraTransform.position = lastPos;

                        cameraTransform.rotation = Quaternion.Euler(lastAngle);
                    }
                    else
                    {
                        cameraTransform.position = new Vector3(cameraTransform.position.x, constraint.maxPos.y, newZ);
                    }
                }

                // Final floor check after either correction: a camera still below minPos.y gets
                // its previous pose back.
                if(cameraTransform.position.y < constraint.minPos.y)
                {
                    cameraTransform.rotation = Quaternion.Euler(lastAngle);

                    cameraTransform.position = lastPos;
                }
            }

            fireCameraRotationChangedEvent();
        }
    }

    private bool findFloorHit(out Vector3 hitPosition)
    {
        // Casts 1000 units along the view and takes the first hit whose object name contains
        // "floor". RaycastAll does not sort hits by distance, so with several floor objects any of
        // them may be returned.
        RaycastHit[] hits = Physics.RaycastAll(gridCamera.transform.position, gridCamera.transform.forward, 1000.0f);

        foreach(RaycastHit hit in hits)
        {
            GameObject hitt = hit.transform.gameObject;

            if(hitt.name.Contains("floor"))
            {
                hitPosition = hit.point;

                return true;
            }
        }

        hitPosition = Vector3.zero;

        return false;
    }

    /// <summary>
    /// Decides whether a proposed position is allowed. The x/z bounds shift with height: the lower
    /// bound runs from lowerMinPos to minPos and the upper from lowermaxPos to maxPos. Returns true
    /// with newPos to apply, or false to drop the move; with no constraint it returns false, so the
    /// camera never moves.
    /// </summary>
    private bool checkConstraints(out Vector3 newPos, Vector3 pos, bool zoom)
    {
        if(constraint == null)
        {
            newPos = pos;

            return false;
        }

        // t is 0 at minPos.y and 1 at maxPos.y; for example, minPos.y 5, maxPos.y 15 and pos.y 10
        // give t 0.5, so each bound is the midpoint of its pair.
        float t = (pos.y - constraint.minPos.y) / (constraint.maxPos.y - constraint.minPos.y);

        Vector3 low1 = Vector3.Lerp(constraint.lowerMinPos, constraint.minPos, t);

        Vector3 low2 = Vector3.Lerp(constraint.lowermaxPos, constraint.maxPos, t);

        newPos = pos;

        Vector3 cameraPos = cameraTransform.position;

        // Vertical Constraint
        if(pos.y < low1.y)
        {
            // Below range, a move is still accepted if it raises the camera, so a camera already
            // outside can climb back in.
            return cameraPos.y < pos.y;
        }

        if(pos.y > low2.y)
        {
            // Likewise, above range only moves that lower the camera pass.
            return cameraPos.y > pos.y;
        }

        // Panning rejects an out-of-bounds x or z unless the move heads back toward the bounds;
        // only the first failing axis decides.
        if(!zoom)
        {
            // Horizontal Constraints
            if(pos.x < low1.x)
            {
                return cameraPos.x < pos.x;
            }

            if(pos.x > low2.x)
            {
                return cameraPos.x > pos.x;
            }

            if(pos.z < low1.z)
            {
                return cameraPos.z < pos.z;
            }

            if(pos.z > low2.z)
            {
                return cameraPos.z > pos.z;
            }
        }
        else // field corrections
        {
            // Zoom keeps the move but clamps x and z into the interpolated bounds, so a pinch
            // slides along the edge instead of stopping.
            if(pos.x < low1.x)
            {
                newPos.x = low1.x;
            }

            if(pos.x > low2.x)
            {
                newPos.x = low2.x;
            }

            if(pos.z < low1.z)
            {
                newPos.z = low1.z;
            }

            if(pos.z > low2.z)
            {
                newPos.z = low2.z;
            }
        }

        // Reached when the position is in bounds, or was clamped on zoom.
        return true;
    }

    /// <summary>
    /// Applies the constraint's starting position and rotation at once. A null constraint is logged
    /// and changes nothing.
    /// </summary>
    public void SetConstraint(CameraConstraint constraint)
    {
        if(constraint == null)
        {
            Debug.LogError("Constraint is null");

            return;
        }

        this.constraint = constraint;

        cameraTransform.position = constraint.cameraPos;

        cameraTransform.rotation = Quaternion.Euler(constraint.cameraRotation);

        angleStep = (constraint.maxAngle - constraint.minAngle) * 0.5f;
    }

    protected override void Start()
    {
        base.Start();

        // A constraint set before Start takes precedence over one found on the same object.
        if(this.constraint == null)
        {
            CameraConstraint constraint = this.GetComponent<CameraConstraint>();

            if(constraint != null)
            {
                SetConstraint(constraint);
            }
        }

        // Recognizers are added to TouchKit here and removed in OnDestroy, so their handlers live
        // exactly as long as this component.
        recognizerPan = new TKPanRecognizer(5f / 10f);

        recognizerPan.gestureRecognizedEvent += PanEventHandler;

        TouchKit.addGestureRecognizer(recognizerPan);

        recognizerPinch = new TKPinchRecognizer();

        recognizerPinch.gestureRecognizedEvent += PinchEventHandler;

        TouchKit.addGestureRecognizer(recognizerPinch);
    }

    private void PanEventHandler(TKPanRecognizer obj)
    {
        // Do not move camera when mouse over UI
        if(Unity3DHelper.IsOverInterface())
        {
            return;
        }

        // The drag is subtracted, so the scene follows the finger: a deltaTranslation.x of 100
        // moves the camera 2 units toward -x.
        float deltaX = obj.deltaTranslation.x * CAMERA_MOVE_STEP;

        float deltaZ = obj.deltaTranslation.y * CAMERA_MOVE_STEP;

        Vector3 newPos = cameraTransform.position;

        newPos.x -= deltaX;

        newPos.z -= deltaZ;

        Vector3 correctedPos;

        if(checkConstraints(out correctedPos, newPos, false))
        {
            cameraTransform.position = correctedPos;

            fireCameraChangedEvent();
        }
    }

    private void PinchEventHandler(TKPinchRecognizer r)
    {
        // A NaN scale delta is skipped because it would spread NaN into the camera position.
        if(Unity3DHelper.IsOverInterface() || Single.IsNaN(recognizerPinch.deltaScale))
        {
            return;
        }

        // Dollies along the view direction by 30 units per unit of deltaScale; the sign of
        // deltaScale chooses in or out.
        Vector3 newPos = cameraTransform.position + cameraTransform.forward * recognizerPinch.deltaScale * 30f;

        Vector3 correctedPos;

        if(checkConstraints(out correctedPos, newPos, true))
        {
            cameraTransform.position = correctedPos;

            // After the dolly the camera also tilts: deltaScale 0.1 with angleStep 15 gives an
            // input of 15, which changeCameraAngle turns into 0.9 degrees.
            changeCameraAngle(recognizerPinch.deltaScale * angleStep * 10.0f);

            fireCameraChangedEvent();
        }
    }

    private void OnDestroy()
    {
        TouchKit.removeGestureRecognizer(recognizerPan);

        TouchKit.removeGestureRecognizer(recognizerPinch);
    }
}
