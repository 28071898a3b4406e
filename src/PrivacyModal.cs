/*
 * Tracks the state of a privacy menu that leads to a privacy-policy screen and a licence screen.
 * isShowing marks the menu open, and showingSubScreen is set by either button and cleared by each
 * sub-screen's Hide. The back press is routed through these two flags.
 */
using UnityEngine;

public class PrivacyModal : MonoBehaviour {

    public UIButton privacyButton;

    public UIButton eulaButton;

    public UIButton closeButton;

    public PrivacyPolicyScreen privacyPolicyScreen;

    public EULAScreen eulaScreen;

    public bool isShowing;

    public bool showingSubScreen;

	// Use this for initialization
    void Start()
    {
        GetComponent<TweenAlpha>().ResetToBeginning();
        isShowing = false;
        showingSubScreen = false;
	}

	public void Show()
    {
        Debug.Log("Privacy Model Show");
        isShowing = true;
        
	}

	public void Hide()
    {
        isShowing = false;
	}

    public void CloseButtonClicked()
    {
        Hide();
    }

    public void PrivacyButtonClicked()
    {
        Debug.Log(string.Format("PrivacyModal::PrivacyButtonClicked"));
        showingSubScreen = true;
    }

    public void EULAButtonClicked()
    {
        Debug.Log(string.Format("PrivacyModal::EULAButtonClicked"));

        showingSubScreen = true;
    }

    public bool BackButtonPressed()
    {
        if (isShowing)
        {
            // With no sub-screen open, back fades the menu out and closes it.
            if (!showingSubScreen)
            {
                GetComponent<TweenAlpha>().PlayReverse();
                Hide();
            }
            else
            {
                // Both screens get the press, but each acts only if it is showing, so only the
                // open one closes.
                privacyPolicyScreen.BackButtonPressed();
                eulaScreen.BackButtonPressed();
            }
            // The press counts as handled whenever the menu is open, even if no sub-screen acted
            // on it.
            return true;
        }

        return false;
    }
}
