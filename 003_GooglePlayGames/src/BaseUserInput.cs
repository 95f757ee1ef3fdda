/*
 * Shared base for input components on a grid. Awake picks a camera when none is assigned, and the
 * camera and grid transforms are cached on first access.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

//Just a helper for handling basic user input

public class BaseUserInput : MonoBehaviour
{
    public Camera gridCamera;

    private Transform _cameraTransform;

    protected Transform cameraTransform
    {
        get
        {
            // Cached on first read; this assumes gridCamera is non-null by then. Awake can leave
            // it null when the scene has no cameras at all.
            if (_cameraTransform == null)
            {
                _cameraTransform = gridCamera.transform;
            }

            return _cameraTransform;
        }
    }

    private Transform _gridTransform;

    protected Transform gridTransform
    {
        get
        {
            if (_gridTransform == null)
            {
                _gridTransform = this.transform;
            }

            return _gridTransform;
        }
    }

    protected Vector3 gridCenter
    {
        get
        {
            // The MeshCollider is looked up on every read, so the object must carry one.
            return this.GetComponent<MeshCollider>().bounds.center;
        }
    }

    protected List<int> selections = new List<int>();
    protected virtual void Start()
    {

    }

    protected virtual void Awake()
    {
        if (gridCamera == null)
        {
            //if we don't have one set then let's use the maincamera
            gridCamera = Camera.main ?? (Camera.allCameras.Count() != 0 ? Camera.allCameras[0] : null);
        }
    }
}
