/*
 * Shows the end-user licence in a web view. Start rewinds the alpha tween and picks an online
 * address and a bundled file name from the region prefix. Show creates the web view through the
 * factory and loads the online page when any network is reachable, or otherwise the bundled copy.
 * Hide destroys the view and tells the owning PrivacyModal that no sub-screen is open. Show must
 * come before Hide for there to be a view to destroy, and a second Show without a Hide replaces
 * the reference to the first view.
 */
using UnityEngine;

public class EULAScreen : MonoBehaviour {

    public UIButton closeButton;

    public UISprite mTextWindow;

    public PrivacyModal mPrivacyModal;

    private bool mShowing;

    public WebViewFactory webViewFactory;

    public string fileName;
    public string webPath;

    private WebViewObject webViewObject;

	// Use this for initialization
    void Start()
    {
        GetComponent<TweenAlpha>().ResetToBeginning();

        {
            // Any region not listed here falls back to the default address and file name.
            switch (PawPatrol_Globals.RegionPrefix)
            {
                case "Portuguese":
                    webPath = "http://portal-br.example/legal/termosdeuso.pdf";
                    fileName = "eula_Portuguese.pdf";
                    break;
                case "German":
                    webPath = "http://tv-de.example/static/info_agb";
                    fileName = "eula_German.htm";
                    break;
                case "Dutch":
                    webPath = "http://tv-nl.example/static/info_algemene_voorwaarden";
                    fileName = "eula_Dutch.htm";
                    break;
                case "Spanish":
                    webPath = "http://tv-es.example/info/aviso-legal";
                    fileName = "es_EULA.html";
                    break;
                case "Italian":
                    webPath = "http://tv-it.example/info/note-legali";
                    fileName = "it_EULA.html";
                    break;
                case "Russian":
                    webPath = "http://tv-ru.example/footer/terms-and-conditions.pdf";
                    fileName = "ru_EULA.html";
                    break;
                case "Mexican":
                    webPath = "http://portal-mx.example/terminos_y_condiciones.pdf";
                    fileName = "es-MX_EULA.html";
                    break;
                case "English":
                    webPath = "http://kids-uk.example/info/terms/";
                    fileName = "eula_English.html";
                    break;
                default:
                    webPath = "http://mobilefiles.example/eula.htm";
                    fileName = "eula.htm";
                    break;
            }
        }

        mShowing = false;
	}

	public void Show()
    {
        // scale is fixed at 1, so the margins depend only on the screen size.
        float scale = 1.0f;
        mShowing = true;
        

        if (webViewFactory != null)
        {
            this.webViewObject = this.webViewFactory.CreateWebViewObject();
            // The margins are 2.5% of the width, 25% of the height, 2.5% of the width and 5% of
            // the height; on a 1280x720 screen that gives 32, 180, 32 and 36 pixels.
            webViewObject.SetMargins((int)(Screen.width * 0.025f * scale), (int)(Screen.height * 0.25f * scale), (int)(Screen.width * 0.025f * scale), (int)(Screen.height * 0.05f * scale));

            webViewObject.SetVisibility(true);

            // Any reachability other than NotReachable counts as online, so the remote page is
            // tried even if the server itself cannot be reached.
            bool connected = Application.internetReachability != NetworkReachability.NotReachable;


            if (connected)
            {
                Debug.Log("Trying to load web url: " + webPath);
                webViewObject.LoadURL(webPath);
            }
            else
            {
                string sourcePath = System.IO.Path.Combine(Application.streamingAssetsPath, fileName);
                if (sourcePath.Contains("://"))
                {
                    WWW www = new WWW(sourcePath);
                    // Waits in place until the download is done, so Show returns only after the
                    // copy has been written or has failed.
                    while (!www.isDone)
                    {

                    }
                    string path = System.IO.Path.Combine(Application.persistentDataPath, fileName);
                    if (string.IsNullOrEmpty(www.error))
                    {
                        System.IO.File.WriteAllBytes(path, www.bytes);
                        Debug.Log("storage file: " + path + " exists: " + System.IO.File.Exists(path));
                        webViewObject.LoadURL("file://" + path);
                    }
                    else
                    {
                        // On a failed fetch nothing is loaded and the view stays open with no
                        // page.
                        Debug.Log("Error loading Android web file.");
                    }

                }
                else
                {
                    webViewObject.LoadURL(sourcePath);
                }
            }


        }
	
	}

	public void Hide()
    {
        mShowing = false;
        if (webViewObject != null)
        {
            webViewObject.Destroy();
            webViewObject = null;
        }


        // Clearing the flag makes the modal's next back press close the modal itself instead of
        // forwarding it to the sub-screens.
        mPrivacyModal.showingSubScreen = false;
	}

    public void CloseButtonClicked()
    {
        Hide();
    }

    /// <summary>
    /// Does nothing unless Show ran since the last Hide; unlike the modal's version, it does not
    /// report whether it handled the press.
    /// </summary>
    public void BackButtonPressed()
    {
        if (mShowing)
        {
            Hide();
            GetComponent<TweenAlpha>().PlayReverse();
        }
    }
}
