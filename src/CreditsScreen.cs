/*
 * Runs a credits panel. Start rewinds its alpha tween, finds the UI root (trying "UI Root (2D)"
 * first, then "UI Root") and rescales ContentContainer against that root's scale. Show pauses and
 * disables the background audio source and resets the scroll view; Hide undoes both.
 * BackButtonPressed tells the caller whether the panel took the back press, so it can be chained
 * with other panels.
 */
using UnityEngine;

public class CreditsScreen : MonoBehaviour {

	public UIScrollView mScrollView;

	private static float UI_SCALEFACTOR = 1.0f/164.0f;
	private static float SCROLL_SPEED = 1;
	private bool _running = false;
	private Vector3 _multVector;
	private float _timeRan = 0;

	//press sound
	public AudioSource mBtnPress;
	
	private UIWidget _widget;
	public AudioSource source;
	public bool isShowing;

	// Use this for initialization
    void Start()
    {
        GetComponent<TweenAlpha>().ResetToBeginning();
        GameObject screenSized = GameObject.Find("UI Root (2D)");
        if (screenSized == null)
            screenSized = GameObject.Find("UI Root");

        _widget = gameObject.GetComponent<UIWidget>();

        //scale the thing
        Vector3 scale = new Vector3(UI_SCALEFACTOR, UI_SCALEFACTOR, UI_SCALEFACTOR);
        // Inverts the root's scale so the content ends up at a fixed world size; e.g. a root scale
        // of 0.002 gives 500, and 500/164 ≈ 3.05.
        Vector3 parentScale = new Vector3(1.0f / screenSized.transform.localScale.x, 1.0f / screenSized.transform.localScale.y, 1.0f / screenSized.transform.localScale.z);
        _multVector = Vector3.Scale(scale, parentScale);
        GameObject contentContainer = GameObject.Find("ContentContainer");
        // Only the x factor is used, and it is applied to all three axes, so the container keeps
        // its proportions.
        contentContainer.transform.localScale *= _multVector.x;

        isShowing = false;
    }

    void PauseSound()
    {
        source.Pause();
        source.enabled = false;
    }

    void ResumeSound()
    {
        source.enabled = true;
        source.Play();
    }

	// Update is called once per frame
	public void Update () {
	
	}

    /// <summary>
    /// Returns true only while showing, after starting the fade-out; false leaves the press for the
    /// caller to handle.
    /// </summary>
    public bool BackButtonPressed()
    {
        if (isShowing)
        {
            GetComponent<TweenAlpha>().PlayReverse();
            Hide();
            return true;
        }

        return false;
    }

	public void Show()
    {
        PauseSound();
		mScrollView.ResetPosition();	
		_running = true;
        _timeRan = 0;
        isShowing = true;
        
	}

	public void Hide()
    {
        ResumeSound();
		mScrollView.ResetPosition();
		_timeRan = 0;	
		_running = false;
        isShowing = false;
        
	}

    public void CloseButtonClicked()
    {
        mBtnPress.Play();
        Hide();
    }
}
