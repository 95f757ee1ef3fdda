/*
 * Shows a UniWebView page inside a modal dialog, keeping the native view aligned with a rectangle
 * of the dialog. Every size change of that rectangle recomputes the view's insets; the first
 * change also creates the view, hooks its events and loads the URL from the initialize params, so
 * nothing loads before a dimensions change. After each successful load the current URL is tested
 * against the given patterns. Closing, whether through the dialog or because the page asks to
 * close, detaches the events, clears cache and cookies and destroys the view.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public delegate void UrlRegexMatchedHandler(WebPortal window, UniWebView webView, Regex regexMatched, string webViewCurrentUrl);

public class WebPortal : BaseModalDialogWithCloseButton<WebPortalInitializeParams>
{
    [SerializeField] protected RectTransform WebPortalDialogTransform;
    [SerializeField] protected Text CaptionText;
    [SerializeField] protected RectTransformDimensionsChangeFilter RectTransformDimensionsChangeFilter;
    [SerializeField] protected GameObject UniWebViewMockPrefab;

    private UniWebView _webView;
    private WebPortalInitializeParams _initializeParams;

    protected override void Awake()
    {
        base.Awake();
        RectTransformDimensionsChangeFilter.OnTransformDimensionsChange += RefreshWebView;
    }

    public override void OnDestroy()
    {
        RectTransformDimensionsChangeFilter.OnTransformDimensionsChange -= RefreshWebView;
        base.OnDestroy();
    }

    private void RefreshWebView()
    {
        // GetWorldCorners fills bottom-left, top-left, top-right and bottom-right, in that order.
        var corners = new Vector3[4];
        WebPortalDialogTransform.GetWorldCorners(corners);

        var rootCanvas = Unity3DHelper.ResolveRootCanvas(transform);

        // Insets are pixel distances from the screen edges, with margins of 7 canvas units on the
        // left, bottom and right and 60 on top, scaled by the canvas; e.g. scale 2 and a top-left
        // y of 900 on a 1080-pixel screen give a top inset of 1080 - (900 - 120) = 300.
        var offsetLeft = (int) (corners[0].x + 7 * rootCanvas.scaleFactor);
        var offsetBottom = (int) (corners[0].y + 7 * rootCanvas.scaleFactor);
        var offsetTop = (Screen.height - (int) (corners[1].y - 60 * rootCanvas.scaleFactor));
        var offsetRight = (Screen.width - (int)(corners[2].x - 7 * rootCanvas.scaleFactor));

        var insets = new UniWebViewEdgeInsets(offsetTop, offsetLeft, offsetBottom, offsetRight);

        // A view added on an earlier change is found again here, so later calls only update its
        // insets.
        _webView = GetComponent<UniWebView>();

        if (_webView == null)
        {
            _webView = gameObject.AddComponent<UniWebView>();
            _webView.SetShowSpinnerWhenLoading(true);
            _webView.SetSpinnerLabelText(ResourceStrings.GetString("gui.webportal.loading"));
            _webView.OnLoadComplete += OnLoadComplete;
            _webView.OnWebViewShouldClose += OnWebViewShouldClose;

            // InitializeDialog must have stored the params before the first dimensions change,
            // because the URL is read from them here.
            _webView.url = _initializeParams.Url;
            _webView.Show();
            _webView.Load();
        }

        _webView.insets = insets;
    }

    public override void Start()
    {
        base.Start();
        ResourceStrings.LocalizeText(CaptionText, _initializeParams.Caption);
    }

    private bool OnWebViewShouldClose(UniWebView webView)
    {
        // Only a close request from this dialog's own view closes the dialog.
        if (webView == _webView)
        {
            Close();
            return true;
        }
        return false;
    }

    private void OnLoadComplete(UniWebView webView, bool success, string errorMessage)
    {
        if (success && _initializeParams.RegexForCheck != null && _initializeParams.UrlRegexMatchedHandler != null)
        {
            foreach (var regex in _initializeParams.RegexForCheck)
            {
                // Each matching pattern triggers its own handler call, so two matching patterns
                // mean two calls for one load.
                if (regex.IsMatch(webView.currentUrl))
                {
                    _initializeParams.UrlRegexMatchedHandler.Invoke(this, _webView, regex, _webView.currentUrl);
                }
            }
        }
    }

    protected override bool IsAutoCloseDialog()
    {
        return true;
    }

    public override void Close()
    {
        if (_webView != null)
        {
            _webView.Hide();
            _webView.OnLoadComplete -= OnLoadComplete;
            _webView.OnWebViewShouldClose -= OnWebViewShouldClose;

            // Cache and cookies are cleared on every close, before the component is destroyed.
            _webView.CleanCache();
            _webView.CleanCookie();

            Destroy(_webView);
            _webView = null;
        }

        base.Close();
    }

    protected override void InitializeDialog(WebPortalInitializeParams dialogParams)
    {
        _initializeParams = dialogParams;
    }

}

/// <summary>
/// Set once through the constructor; the caption goes to ResourceStrings.LocalizeText, and URL
/// matching runs only when both the handler and the pattern list are non-null.
/// </summary>
public class WebPortalInitializeParams
{
    public string Caption { get; private set; }
    public string Url { get; private set; }
    public UrlRegexMatchedHandler UrlRegexMatchedHandler { get; private set; }
    public IList<Regex> RegexForCheck { get; private set; }

    public WebPortalInitializeParams(string caption, string url, UrlRegexMatchedHandler urlRegexMatchedHandler,
        IList<Regex> regexForCheck)
    {
        Caption = caption;
        Url = url;
        UrlRegexMatchedHandler = urlRegexMatchedHandler;
        RegexForCheck = regexForCheck;
    }
}
