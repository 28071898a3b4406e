// Stand-in for the web-view plug-in (WebViewFactory, WebViewObject): logs URL, margins and visibility as "webview: ...".
using UnityEngine;

public class WebViewFactory : MonoBehaviour
{
	public WebViewObject CreateWebViewObject()
	{
		Engine.Log("webview: create");
		return new GameObject("WebViewObject").AddComponent<WebViewObject>();
	}
}

public class WebViewObject : MonoBehaviour
{
	/// <summary>
	/// Only writes the URL to the log; no page is fetched or shown.
	/// </summary>
	public void LoadURL(string aUrl)
	{
		Engine.Log("webview: load " + aUrl);
	}

	public void SetMargins(int aLeft, int aTop, int aRight, int aBottom)
	{
		Engine.Log("webview: margins " + aLeft + " " + aTop + " " + aRight + " " + aBottom);
	}

	public void SetVisibility(bool aVisible)
	{
		Engine.Log("webview: visible " + aVisible);
	}

	public void Destroy()
	{
		Engine.Log("webview: destroy");
		Object.Destroy(gameObject);
	}
}
