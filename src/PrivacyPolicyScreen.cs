/*
 * Shows the privacy policy in a web view. Start rewinds the alpha tween and sets a remote address
 * and a bundled file name from PawPatrol_Globals.RegionPrefix. Show asks the factory for a web
 * view, sizes it with screen-relative margins and loads the remote page when the device reports
 * any network, or the bundled copy when it reports none. Hide destroys that view and clears the
 * modal's showingSubScreen, which hands later back presses back to PrivacyModal. Calling Show
 * twice without Hide creates a second view and keeps only the newest reference.
 */
using UnityEngine;

public class PrivacyPolicyScreen : MonoBehaviour {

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

    
            {   switch (PawPatrol_Globals.RegionPrefix)
                {
                    // Each region pairs an online address with a file name under streaming assets;
                    // unknown prefixes use the default pair.
                    case "Portuguese":
                        webPath = "http://portal-br.example/legal/politicadeprivacidade.pdf";
                        fileName = "pp_Portuguese.pdf";
                        break;
                    case "German":
                        webPath = "http://tv-de.example/static/info_datenschutz";
                        fileName = "pp_German.htm";
                        break;
                    case "Dutch":
                        webPath = "http://tv-nl.example/static/info_privacy";
                        fileName = "pp_Dutch.htm";
                        break;
                    case "Spanish":
                        webPath = "http://tv-es.example/info/privacidad";
                        fileName = "es_PP.html";
                        break;
                    case "Italian":
                        webPath = "http://tv-it.example/info/note-legali";
                        fileName = "it_PP.html";
                        break;
                    case "Russian":
                        webPath = "http://tv-ru.example/footer/privacy-policy.pdf";
                        fileName = "ru_PP.html";
                        break;
                    case "Mexican":
                        webPath = "http://portal-mx.example/politica_de_privacidad.pdf";
                        fileName = "es-MX_PP.html";
                        break;
                    case "English":
                        webPath = "http://kids-uk.example/info/privacy/";
                        fileName = "pp_English.htm";
                        break;
                    default:
                        webPath = "http://mobilefiles.example/pp.htm";
                        fileName = "pp.htm";
                        break;
                }
                
            
        }

        mShowing = false;
    }

    public void Show()
    {
        // With scale at 1 the margins follow the screen alone.
        float scale = 1.0f;
        mShowing = true;

        
        // Without a factory, Show only marks the screen as showing and no page appears.
        if (webViewFactory != null)
        {
            this.webViewObject = this.webViewFactory.CreateWebViewObject();
            // Margins come out as 2.5% of the width, 25% of the height, 2.5% of the width and 5%
            // of the height; for example, on 1920x1080 that is 48, 270, 48 and 54 pixels.
            webViewObject.SetMargins((int)(Screen.width * 0.025f * scale), (int)(Screen.height * 0.25f * scale), (int)(Screen.width * 0.025f * scale), (int)(Screen.height * 0.05f * scale));

            webViewObject.SetVisibility(true);

            // Reachability only reports whether a network is available, not whether the server
            // answers, so the online branch can still show a load failure.
            bool connected = Application.internetReachability != NetworkReachability.NotReachable;


            if (connected)
            {
                Debug.Log("Trying to load web url: " + webPath);
                webViewObject.LoadURL(webPath);
            }
            else
            {
                string sourcePath = System.IO.Path.Combine(Application.streamingAssetsPath, fileName);
                // When streaming assets sit behind a URL scheme, the file is downloaded with WWW
                // into persistentDataPath and opened from there. Otherwise the combined path is
                // handed straight to the web view.
                if (sourcePath.Contains("://"))
                {
                    WWW www = new WWW(sourcePath);
                    // Loops until the WWW finishes, which holds up the calling frame while the
                    // bundled file is read.
                    while (!www.isDone)
                    {
                        
                    }
                    string path = System.IO.Path.Combine(Application.persistentDataPath, fileName);
                    if (string.IsNullOrEmpty(www.error))
                    {
                        // Overwrites any earlier copy with the same name, so each offline Show
                        // rewrites the file.
                        System.IO.File.WriteAllBytes(path, www.bytes);
                        Debug.Log("storage file: " + path + " exists: " + System.IO.File.Exists(path));
                        webViewObject.LoadURL("file://" + path);
                    }
                    else
                    {
                        // If the fetch failed, the view is left empty and no local file is
                        // written.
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

    public void CachedWebPageClosedHandler(object sender, System.EventArgs args)
    {
        
    }

	public void Hide()
    {
        mShowing = false;

        // Destroying the view and dropping the reference lets a later Show create a fresh one.
        if (webViewObject != null)
        {
            webViewObject.Destroy();
            webViewObject = null;
        }
        

        // Hands back-button control to PrivacyModal, whose next back press will close the modal
        // itself.
        mPrivacyModal.showingSubScreen = false;
	}

    public void CloseButtonClicked()
    {
        Hide();
    }

    public void BackButtonPressed()
    {
        // Ignored unless the screen is showing, so PrivacyModal can forward the press to both
        // screens safely.
        if (mShowing)
        {
            Hide();
            GetComponent<TweenAlpha>().PlayReverse();
        }
    }
}
