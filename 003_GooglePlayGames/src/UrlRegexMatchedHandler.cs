/*
 * Called when a web view URL matches a regex, with the portal, view, regex and URL.
 */
using System.Text.RegularExpressions;

public delegate void UrlRegexMatchedHandler(WebPortal webPortal, UniWebView webView, Regex matchedRegex, string matchedUrl);
