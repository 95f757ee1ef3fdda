/*
 * Replaces the live scene behind a UI window with a blurred still image. The first instance to
 * start becomes the main one. It records itself in the statics, hides the object named "Canvas",
 * moves the audio listener off the main camera and takes Camera.main as the shared render camera.
 * Every instance then hides root canvases and "SceneLight" objects, renders one blurred frame into
 * the RawImage, and rechecks it on a timer and on focus. OnDestroy undoes what that instance hid,
 * and only the main instance restores the camera, listener and canvas and resets the statics.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BackgroundScreenshotMaker : MonoBehaviour
{
    #region serialize fields

    public RawImage ScreenshotHolderRawImage;

    public float CheckScreenShotValidInterval = 0.5f;

    #endregion

    #region statics

    private static BackgroundScreenshotMaker _mainInstance;

    /// <summary>
    /// Shared by all instances. The first Start sets it and only the main instance's OnDestroy
    /// clears it, so at most one instance holds the main role at a time.
    /// </summary>
    private static bool _screenshotEnabled;
    /// <summary>
    /// Only the main instance sets this, and the others render through the same camera. After the
    /// main instance is destroyed it is null, and no instance can re-render.
    /// </summary>
    private static Camera _renderCamera;

    #endregion

    #region readonly
    #endregion

    #region statuses & fields

    private bool _isMainScreenshot;
    private RenderTexture _renderTexture;
    private GameObject _mainCanvas;
    private GameObject[] _sceneLightGameObject;

    /// <summary>
    /// Holds the objects this instance switched off, so EnableCanvases turns back on exactly these
    /// and nothing that was already inactive.
    /// </summary>
    private IList<GameObject> _canvasGroupForDisable;

    #endregion

    #region events

    public event Action OnScreenshotInitialized;

    #endregion

    #region mono

    protected void Start()
    {
        if (ScreenshotHolderRawImage == null)
        {
            Debug.LogError("BackgroundScreenshotMaker is not configured: ScreenshotHolderRawImage is null");
            return;
        }

        // RawImage colour multiplies the texture, so this grey tint darkens the screenshot.
        ScreenshotHolderRawImage.color = new Color32(114, 114, 114, 255);

        if (!_screenshotEnabled)
        {
            _screenshotEnabled = true;
            _isMainScreenshot = true;
            _mainInstance = this;
            AudioManager.Instance.ReleaseAudioListenerFromMainCamera(); //to prevent to fire warning
            _mainCanvas = GameObject.Find("Canvas");
            if (_mainCanvas != null)
            {
                _mainCanvas.SetActive(false);
            }
            _renderCamera = Camera.main;
        }

        DisableCanvases();
        DisableSceneLight();

        RefreshScreenshot();
        FireScreenshotInitialized();
        StartCoroutine(ValidateScreenshot());
    }

    private IEnumerator ValidateScreenshot()
    {
        while (true)
        {
            RefreshScreenshot();
            yield return new WaitForSeconds(CheckScreenShotValidInterval);
        }
    }

    /// <summary>
    /// Render textures can lose their contents while the app is unfocused, so regaining focus runs
    /// the same validity check.
    /// </summary>
    protected void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
            RefreshScreenshot();
        }
    }

    private void DisableCanvases()
    {
        _canvasGroupForDisable = new List<GameObject>();
        var rootGameObjects = SceneManager.GetActiveScene().GetRootGameObjects();
        foreach (var go in rootGameObjects)
        {
            DisableSingleCanvas(go);
        }
        foreach (var gameObject in IndestructibleObject.IndestructibleObjects)
        {
            DisableSingleCanvas(gameObject);
        }
    }

    /// <summary>
    /// Looks only at the object itself, not its children. It skips inactive objects so
    /// EnableCanvases never switches on something that was hidden before.
    /// </summary>
    private void DisableSingleCanvas(GameObject o)
    {
        bool needDisable = o.activeSelf
                     && (o.GetComponent<CanvasGroup>() != null
                     || o.GetComponent<Canvas>() != null);
        if (needDisable)
        {
            o.SetActive(false);
            _canvasGroupForDisable.Add(o);
        }
    }

    #endregion

    #region events handlers
    #endregion

    #region publics

    /// <summary>
    /// Lets other code hide extra UI while the screenshot is up. The object joins the main
    /// instance's list and is restored when that instance is destroyed. Without a main instance,
    /// nothing happens.
    /// </summary>
    public static void AddCanvasOrCanvasGroupToDisable(GameObject canvasOrCanvasGroup)
    {
        if (_mainInstance != null)
        {
            _mainInstance.DisableSingleCanvas(canvasOrCanvasGroup);
        }
    }

    #endregion

    #region privates

    private void RefreshScreenshot()
    {
        // Renders only when no usable texture exists. The periodic calls are therefore cheap, and
        // the blur runs once per missing or lost texture.
        if (_renderTexture == null || !_renderTexture.IsCreated()) //fix for broken renderTexture in some cases
        {
            ReleaseRenderTexture();
            if (_renderCamera != null)
            {
                // The camera stays inactive between renders so the scene is not drawn live. It is
                // switched on only for this manual Render call.
                _renderCamera.gameObject.SetActive(true);
                // The blur is attached only for this one render. The finally block removes it even
                // if setup throws, so the camera is never left with it.
                var blurEffect = _renderCamera.gameObject.AddComponent<UnityStandardAssets.ImageEffects.BlurOptimized>();
                try
                {
                    blurEffect.blurSize = 4;
                    blurEffect.blurShader = VisualPrefabsHolder.Instance.MobileBlurShader;

                    _renderTexture = new RenderTexture(Screen.width, Screen.height, 24);
                    _renderCamera.targetTexture = _renderTexture;
                    _renderCamera.Render();
                    _renderCamera.targetTexture = null;
                }
                finally
                {
                    Destroy(blurEffect);
                }
                ScreenshotHolderRawImage.texture = _renderTexture;
                _renderCamera.gameObject.SetActive(false);
            }
        }
    }

    private void ReleaseRenderTexture()
    {
        if (_renderTexture != null)
        {
            ScreenshotHolderRawImage.texture = null;
            _renderTexture.Release();
            Destroy(_renderTexture);
        }
    }

    protected void OnDestroy()
    {
        ReleaseRenderTexture();
        EnableCanvases();
        EnableSceneLight();

        // Secondary instances stop here, because the camera, audio listener and main canvas are
        // restored by the main instance.
        if (_isMainScreenshot)
        {
            if (_renderCamera != null)
            {
                _renderCamera.gameObject.SetActive(true);
                _renderCamera = null;
            }
            //main instance
            AudioManager.Instance.AssignAudioListenerToMainCamera();
            if (_mainCanvas != null)
            {
                _mainCanvas.SetActive(true);
            }
            _screenshotEnabled = false;
            _mainInstance = null;
        }
    }

    private void EnableCanvases()
    {
        if (_canvasGroupForDisable != null)
        {
            foreach (var go in _canvasGroupForDisable)
            {
                if (go != null)
                {
                    go.SetActive(true);
                }
            }
        }
    }

    private void DisableSceneLight()
    {
        _sceneLightGameObject = GameObject.FindGameObjectsWithTag("SceneLight");
        if (_sceneLightGameObject != null)
        {
            foreach (var o in _sceneLightGameObject)
            {
                Unity3DHelper.SetActive(o, false);
            }
        }
    }

    private void EnableSceneLight()
    {
        if (_sceneLightGameObject != null)
        {
            foreach (var gameObject in _sceneLightGameObject)
            {
                Unity3DHelper.SetActive(gameObject, true);
            }
        }
    }

    #endregion

    #region fire events methods

    protected virtual void FireScreenshotInitialized()
    {
        var handler = OnScreenshotInitialized;
        if (handler != null)
        {
            handler();
        }
    }

    #endregion
}
