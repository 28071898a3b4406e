// Stand-in for the web-view plug-in (WebViewFactory, WebViewObject): records URL, margins and visibility, and logs "webview: ...".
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
	public string url;
	public int left, top, right, bottom;
	public bool visible;

	public void LoadURL(string aUrl)
	{
		url = aUrl;
		Engine.Log("webview: load " + aUrl);
	}

	public void SetMargins(int aLeft, int aTop, int aRight, int aBottom)
	{
		left = aLeft; top = aTop; right = aRight; bottom = aBottom;
		Engine.Log("webview: margins " + aLeft + " " + aTop + " " + aRight + " " + aBottom);
	}

	public void SetVisibility(bool aVisible)
	{
		visible = aVisible;
		Engine.Log("webview: visible " + aVisible);
	}

	public void Destroy()
	{
		Engine.Log("webview: destroy");
		Object.Destroy(gameObject);
	}
}
