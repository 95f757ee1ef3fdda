/*
 * A full-screen blocker that sits on its own canvas from CanvasFactory, with only one kept in a
 * static reference. CreateBlockScreen removes any earlier blocker and instantiates the prefab.
 * Awake moves the blocker onto the canvas, stretches it over the whole canvas and places it above
 * its siblings. Start optionally adds a loading indicator, and OnDestroy returns the canvas to the
 * factory.
 */
using UnityEngine;

public class BlockScreen : MonoBehaviour
{
    private static GameObject _blockScreen;

    private GameObject _canvasGameObject;

    private bool _needIndicator;
    private GameObject _indicator;

    public void Awake()
    {
        var canvas = CanvasFactory.GenerateCanvas(ECanvasType.BlockScreen);
        _canvasGameObject = canvas.gameObject;

        transform.SetParent(canvas.transform,false);
        transform.SetAsLastSibling();

        var rt = (RectTransform)(transform);
        rt.offsetMin = Vector2.zero;
        rt.offsetMax = Vector2.zero;
    }

    public void Start()
    {
        // Read in Start, not Awake, because Instantiate runs Awake before CreateBlockScreen sets
        // this flag.
        if (_needIndicator)
        {
            _indicator = Instantiate(VisualPrefabsHolder.Instance.LoadingIndicator);
            _indicator.transform.SetParent(transform,false);
        }
    }

    public void OnDestroy()
    {
        CanvasFactory.ReleaseCanvas(ECanvasType.BlockScreen, _canvasGameObject);
    }

    public static void CreateBlockScreen(bool needIndicator)
    {
        // Destroys an earlier blocker before replacing the static reference, so Close always
        // removes the one shown.
        Close();
        _blockScreen = Instantiate(VisualPrefabsHolder.Instance.BlockScreenPrefab);
        _blockScreen.GetComponent<BlockScreen>()._needIndicator = needIndicator;
    }

    public static void Close()
    {
        if (_blockScreen != null)
        {
            Destroy(_blockScreen);
        }
        _blockScreen = null;
    }
}
