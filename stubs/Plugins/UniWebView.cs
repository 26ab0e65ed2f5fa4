// Stands in for UniWebView (the web view plug-in, global namespace), for the calls that
// UserAccountManager makes. Load fetches url over HTTP (the engine stand-in's WWW) and raises
// OnLoadComplete; EvaluatingJavaScript answers a script that reads document.title with the loaded
// page's <title>, and any other script with an empty string (there is no script engine). The view
// counts as shown once a load completes with autoShowWhenLoadComplete set; while it is shown with
// backButtonEnable set, the back key (Escape, read in Update) raises OnWebViewShouldClose, and the
// view closes (is destroyed) unless the handler answers true, which keeps it open, as
// UserAccountManager's handler says. Nothing is drawn and no cookies are kept.
using System;
using System.Collections;
using System.Net;
using System.Text.RegularExpressions;
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	private string mPage = string.Empty;
	private bool mShown;

	public string url;
	public bool backButtonEnable;
	public bool autoShowWhenLoadComplete;

	public event Action<UniWebView, bool, string> OnLoadComplete;
	public event Action<UniWebView, string> OnEvalJavaScriptFinished;
	/// <summary>Raised when the back key is pressed while the view is shown; true keeps it open.</summary>
	public event Func<UniWebView, bool> OnWebViewShouldClose;

	public string currentUrl { get; private set; }

	public void HideToolBar(bool animate)
	{
	}

	public void Load()
	{
		StartCoroutine(LoadPage(url));
	}

	private IEnumerator LoadPage(string pageUrl)
	{
		WWW www = new WWW(pageUrl);
		yield return www;
		currentUrl = pageUrl;
		mPage = www.text;
		mShown = mShown || autoShowWhenLoadComplete;
		if (OnLoadComplete != null)
		{
			OnLoadComplete(this, www.error == null, www.error);
		}
	}

	private void Update()
	{
		if (mShown && backButtonEnable && Input.GetKeyDown(KeyCode.Escape))
		{
			if (OnWebViewShouldClose == null || !OnWebViewShouldClose(this))
			{
				mShown = false;
				Destroy(this);
			}
		}
	}

	public void EvaluatingJavaScript(string script)
	{
		string result = string.Empty;
		if (script.Contains("document.title"))
		{
			Match title = Regex.Match(mPage, "<title>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			result = title.Success ? WebUtility.HtmlDecode(title.Groups[1].Value).Trim() : string.Empty;
		}
		if (OnEvalJavaScriptFinished != null)
		{
			OnEvalJavaScriptFinished(this, result);
		}
	}

	public void CleanCookie(string key)
	{
	}
}
