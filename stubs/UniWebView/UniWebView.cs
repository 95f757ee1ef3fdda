// Stand-in for UniWebView: there is no browser, so every page load fails and scripts return nothing.
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
	public delegate bool WebViewShouldCloseDelegate(UniWebView webView);
	public delegate void EvalJavaScriptFinishedDelegate(UniWebView webView, string result);

	public event LoadCompleteDelegate OnLoadComplete;
	public event WebViewShouldCloseDelegate OnWebViewShouldClose;
	public event EvalJavaScriptFinishedDelegate OnEvalJavaScriptFinished;

	public string url { get; set; }
	public UniWebViewEdgeInsets insets { get; set; }

	public string currentUrl
	{
		get { return url; }
	}

	public void SetShowSpinnerWhenLoading(bool show)
	{
	}

	public void SetSpinnerLabelText(string text)
	{
	}

	public void Show()
	{
	}

	public void Hide()
	{
	}

	/// <summary>
	/// Always reports failure at once; UniWebView loads url and reports when the page finishes.
	/// </summary>
	public void Load()
	{
		if (OnLoadComplete != null)
		{
			OnLoadComplete(this, false, "web view not available");
		}
	}

	public void EvaluatingJavaScript(string javaScript)
	{
		if (OnEvalJavaScriptFinished != null)
		{
			OnEvalJavaScriptFinished(this, "");
		}
	}

	public void CleanCache()
	{
	}

	public void CleanCookie()
	{
	}
}
