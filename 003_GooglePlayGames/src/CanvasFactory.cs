/*
 * Builds or reuses a screen-space canvas for each ECanvasType and hands out its sorting order.
 * Each type has one CanvasDescription whose range is shared by all canvases of that type. Sorting
 * orders are drawn with GetCanvasSortOrder and handed back with ReleaseCanvasSortOrder or
 * ReleaseCanvas. InternalGenerateCanvas finds a canvas by the name GetDynamicCanvasName gives its
 * type, or builds one, optionally under a CanvasGroup parent. GenerateCanvas and
 * GenerateCanvasDelayed wrap it, and ReleaseCanvas destroys a canvas, or its group, once it is
 * nearly empty. World-space canvases are built separately and named with a running counter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Оценочное максимальное число канвасов вообще
/// </summary>
public class CanvasDescription
{
    /// <summary>
    /// There is a single range per type, because the dictionary holds one description per type.
    /// </summary>
    private readonly IntRange _range;
    /// <summary>
    /// When false, the canvas is created at the scene root without a CanvasGroup parent.
    /// </summary>
    private readonly bool _needGenerateCanvasGroup;

    /// <summary>
    /// This overload always asks for a CanvasGroup parent.
    /// </summary>
    public CanvasDescription(int minimum, int maximum)
    {
        _range = new IntRange(minimum, maximum);
        _needGenerateCanvasGroup = true;
    }

    public CanvasDescription(int minimum, int maximum, bool needGenerateCanvasGroup)
    {
        _range = new IntRange(minimum, maximum);
        _needGenerateCanvasGroup = needGenerateCanvasGroup;
    }

    public IntRange Range
    {
        get { return _range; }
    }

    public bool NeedGenerateCanvasGroup
    {
        get { return _needGenerateCanvasGroup; }
    }
}

public static class CanvasFactory
{
    /// <summary>
    /// Сколько максимально может быть одновременно  окон в рамках одного типа
    /// </summary>
    private static readonly IDictionary<ECanvasType, CanvasDescription> CanvasDescriptions = new Dictionary<ECanvasType, CanvasDescription>
                                                                                              	{
                                                                                              		{ECanvasType.HelperArrow,	new CanvasDescription(5 , 9, false) },
                                                                                              		{ECanvasType.Helper,	    new CanvasDescription(0 , 0) },
                                                                                              		{ECanvasType.Main,	        new CanvasDescription(10, 99) },
                                                                                              		{ECanvasType.Shop,	        new CanvasDescription(100, 199) },
                                                                                              		{ECanvasType.UserMenuWindow,new CanvasDescription(300, 399) },
                                                                                              		{ECanvasType.ModalWindow, 	new CanvasDescription(400, 499) },
                                                                                              		{ECanvasType.MessageBox, 	new CanvasDescription(500, 550) },
                                                                                              		{ECanvasType.TutorialHigh,	new CanvasDescription(555, 575, false) },
                                                                                                    {ECanvasType.Hint, 		    new CanvasDescription(600, 699) },
                                                                                              		{ECanvasType.AirMessage,	new CanvasDescription(700, 799, false) },
                                                                                                    {ECanvasType.ScenePreloader, new CanvasDescription(800, 899, false) },
                                                                                              		{ECanvasType.WebPortal, 	new CanvasDescription(900, 999) },
                                                                                              		{ECanvasType.BlockScreen,	new CanvasDescription(9000, 9099, false) },
                                                                                              		{ECanvasType.DailyChestsModalDialog,	new CanvasDescription(10000, 10099) }
                                                                                              	};

    /// <summary>
    /// Throws KeyNotFoundException for a type with no entry in the table. Each call draws from the
    /// type's range, and ReleaseCanvasSortOrder or ReleaseCanvas hands the value back.
    /// </summary>
    public static int GetCanvasSortOrder(ECanvasType canvasType)
    {
        var canvasDescription = CanvasDescriptions[canvasType];
        return canvasDescription.Range.GetCurrentValueAndIncrement();
    }

    public static void ReleaseCanvasSortOrder(ECanvasType canvasType)
    {
        var canvasDescription = CanvasDescriptions[canvasType];
        canvasDescription.Range.GetCurrentValueAndDecrement();
    }
    
    
    /// <summary>
    /// This counter only makes world canvas names distinct (WorldCanvas0, WorldCanvas1 and so on).
    /// Nothing decrements it.
    /// </summary>
    private static int _worldCanvasCounter;
    
    public static Canvas GenerateWorldCanvas()
    {
        var result = new GameObject("WorldCanvas" + _worldCanvasCounter,  new Type[] {typeof (Canvas), typeof (CanvasRenderer) }).GetComponent<Canvas>();
        _worldCanvasCounter++;

        result.transform.SetAsLastSibling();

        // A world canvas gets no scaler, no raycaster and no sorting order from the table.
        result.renderMode = RenderMode.WorldSpace;
        
        return result;
    }
    
    /// <summary>
    /// Generate new canvas (TRUE) or get already generated (FALSE).
    /// </summary>
    private static Canvas InternalGenerateCanvas(ECanvasType canvasType, out bool isNew)
    {
        // The lookup uses GameObject.Find, which sees only active objects. An active canvas with
        // this name is reused, while an inactive one is missed and a second canvas is built.
        var canvasName = GetDynamicCanvasName(canvasType);
        var goCanvas = GameObject.Find(canvasName);
        if (goCanvas == null)
        {
            GameObject goCanvasGroup = null;
            var canvasDescription = CanvasDescriptions[canvasType];
            // The group gets CanvasGroupVisibilityChanger, whose Awake runs on AddComponent and
            // sets alpha to 0. The canvas therefore stays invisible until that component's Show is
            // called.
            if (canvasDescription.NeedGenerateCanvasGroup)
            {
                goCanvasGroup = new GameObject(canvasName + "Group", new[] { typeof(CanvasGroup) });
                goCanvasGroup.transform.position = Vector3.zero;
                goCanvasGroup.AddComponent<CanvasGroupVisibilityChanger>();
            }

            switch (canvasType)
            {
                // AirMessage and HelperArrow canvases get no GraphicRaycaster, so their UI does
                // not receive pointer events.
                case ECanvasType.AirMessage:
                case ECanvasType.HelperArrow:
                    goCanvas = new GameObject(canvasName, new[] { typeof(Canvas), typeof(CanvasScaler) });
                    break;

                default:
                    goCanvas = new GameObject(canvasName, new[] { typeof(Canvas), typeof(CanvasScaler), typeof(GraphicRaycaster) });
                    break;
            }
                    
            var canvas = goCanvas.GetComponent<Canvas>();
            canvas.transform.SetAsLastSibling();

            canvas.renderMode = RenderMode.ScreenSpaceOverlay;
            // The Helper canvas has a raycaster but it is disabled, so it ignores input like the
            // two types above.
            if (canvasType == ECanvasType.Helper)
            {
                var grRaycaster = canvas.GetComponent<GraphicRaycaster>();
                grRaycaster.enabled = false;
            }
            canvas.sortingOrder = GetCanvasSortOrder(canvasType);

            canvas.enabled = false;
            canvas.enabled = true;
            var canvasScaler = goCanvas.GetComponent<CanvasScaler>();
            canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
            canvasScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.MatchWidthOrHeight;
            // Layouts are authored against a 1280x800 reference, and the scaler resizes them to
            // the actual screen.
            canvasScaler.referenceResolution = new Vector2(1280f, 800f);

            if (goCanvasGroup != null)
            {
                goCanvas.transform.SetParent(goCanvasGroup.transform);
            }

            // isNew tells GenerateCanvasDelayed to wait one frame before calling back.
            isNew = true;
            return canvas;
        }

        // An existing canvas is returned as is. Its sorting order was drawn when it was built, so
        // no new value is taken here.
        isNew = false;
        return goCanvas.GetComponent<Canvas>();
    }
    
    public static Canvas GenerateCanvas(ECanvasType canvasType)
    {
        bool isNew;
        return InternalGenerateCanvas(canvasType, out isNew);
    }
    
    /// <summary>
    /// For a new canvas, the callback runs one frame later through a coroutine on
    /// VisualPrefabsHolder.Instance. For an existing canvas, it runs immediately. With a null
    /// callback, the method only finds or creates the canvas.
    /// </summary>
    public static void GenerateCanvasDelayed(ECanvasType canvasType, Action<Canvas> callback)
    {
        bool isNew;
        var result = InternalGenerateCanvas(canvasType, out isNew);
        if (callback != null)
        {
            if (isNew)
                VisualPrefabsHolder.Instance.StartCoroutine(GenerateCanvasCallback(result, callback));
            else
                callback(result);
        }
    }
    
    private static IEnumerator GenerateCanvasCallback(Canvas result, Action<Canvas> callback)
    {
        // After one frame, the null check skips a canvas destroyed in the meantime, because
        // Unity's == treats destroyed objects as null.
        yield return null;
        if (result != null && callback != null)
        {
            callback(result);
        }
    }

    /// <summary>
    /// Main and any type not listed here fall through to the exception, so
    /// GenerateCanvas(ECanvasType.Main) throws ApplicationException.
    /// </summary>
    public static string GetDynamicCanvasName(ECanvasType canvasType)
    {
        switch (canvasType)
        {
            case ECanvasType.ModalWindow: return "ModalWindowCanvas";
            case ECanvasType.MessageBox: return "MessageBoxCanvas";
            case ECanvasType.AirMessage: return "AirMessageCanvas";
            case ECanvasType.Helper: return "HelperCanvas";
            case ECanvasType.HelperArrow: return "HelperArrowCanvas";
            case ECanvasType.TutorialHigh: return "TutorialHighCanvas";
            case ECanvasType.UserMenuWindow: return "UserMenuWindowCanvas";
            case ECanvasType.Shop: return "ShopCanvas";
            case ECanvasType.Hint: return "HintCanvas";
            case ECanvasType.ScenePreloader: return "ScenePreloader";
            case ECanvasType.WebPortal: return "WebPortalCanvas";
            case ECanvasType.BlockScreen: return "BlockScreenCanvas";
            case ECanvasType.DailyChestsModalDialog: return "DailyChestsModalDialogCanvas";
        }
        throw new ApplicationException("Can't generate canvas for static canvas type: " + canvasType);
    }

    /// <summary>
    /// Освобождает Канвас если в нем нет дочерних объектов
    /// </summary>
    public static void ReleaseCanvas(ECanvasType canvasType, GameObject goCanvas)
    {
        if (goCanvas != null)
        {
            // A canvas with at most one child counts as empty. With more children, any open
            // context menu is closed first and the count is checked again.
            var destroyCanvas = goCanvas.transform.childCount <= 1;
            if (!destroyCanvas)
            {
                ContextMenu.CloseContextMenu();
                destroyCanvas = goCanvas.transform.childCount <= 1;
            }

            if (destroyCanvas)
            {
                // If the parent is a CanvasGroup whose only child is this canvas, the whole group
                // is destroyed and the canvas goes with it. Otherwise only the canvas is
                // destroyed.
                var potentialCanvasGroupGo = goCanvas.transform.parent;
                if (potentialCanvasGroupGo != null && potentialCanvasGroupGo.GetComponent<CanvasGroup>() != null && potentialCanvasGroupGo.childCount <= 1)
                {
                    UnityEngine.Object.Destroy(potentialCanvasGroupGo.gameObject);
                }
                else
                {
                    UnityEngine.Object.Destroy(goCanvas);
                }


                // The sorting order is handed back once per destroyed canvas, matching the single
                // value drawn when it was created.
                CanvasDescriptions[canvasType].Range.GetCurrentValueAndDecrement();
            }
        }
    }
}
