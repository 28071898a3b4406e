/*
 * Shows the support pup button with the badge and colour of the pup paired with the selected lead
 * pup. Enable and Disable fade the button in and out, and ButtonShowComplete then starts a single
 * pulse. PulseComplete and Disable collapse the pulse targets. The isAnimating flags make those
 * completion callbacks act only after a matching Enable or PlayPulse.
 */
using UnityEngine;

// THIS MAINTAINS THE BADGES FOUND ON THE SUPPORT BUTTON

public class PawPatrol_SupportButton : MonoBehaviour
{
	public UIButton mSupportButton;
	public TweenAlpha mTweenIn;
	public TweenAlpha mPulseAlpha;
	public TweenScale mPulseScale;
	public UIWidget mWidget;

	public UISprite mChaseBadge;
	public UISprite mMarshallBadge;
	public UISprite mSkyeBadge;
	public UISprite mRubbleBadge;
	public UISprite mRockyBadge;
	public UISprite mZumaBadge;
	public UISprite mEverestBadge;

	bool isAnimating;
	bool isAnimatingPulse;

	void Start()
	{
		mSupportButton.isEnabled = false;
		UpdateBadge();
	}

	public void PlayPulse()
	{
		isAnimatingPulse = true;

		// The pulse fades from opaque to clear while it grows from zero to double size.
		mPulseAlpha.from = 1;
		mPulseAlpha.to = 0;
		mPulseAlpha.Play(true);

		mPulseScale.from = Vector3.zero;
		mPulseScale.to = new Vector3(2, 2, 2);
		mPulseScale.Play(true);
	}

	public void ButtonShowComplete()
	{
		if (isAnimating)
		{
			// If Disable ran before the fade-in finished, the button is no longer enabled, so no
			// pulse starts.
			if (mSupportButton.isEnabled)
			{
				PlayPulse();
			}
			
			isAnimating = false;
		}
	}

	public void PulseComplete()
	{
		if (isAnimatingPulse)
		{			
			mPulseAlpha.to = 0;
			mPulseScale.to = Vector3.zero;

			isAnimatingPulse = false;
		}
	}

	public void Enable()
	{
		UpdateBadge();

		mSupportButton.isEnabled = true;

		// Enable plays mTweenIn in reverse, towards its from value of 1, while Disable plays it
		// forwards; both set from to 1 first.
		mTweenIn.from = 1;
		mTweenIn.Play(false);

		isAnimating = true;
	}

	public void Disable()
	{
		mSupportButton.isEnabled = false;

		mTweenIn.from = 1;
		mTweenIn.Play(true);

		mPulseAlpha.to = 0;
		mPulseScale.to = Vector3.zero;
	}

	/// <summary>
	/// Hides every badge, then enables the one paired with the selected lead pup and tints mWidget.
	/// For example, with Rocky leading, the Zuma badge shows on orange (1, 0.5, 0). A lead pup not
	/// listed in the switch leaves all badges hidden and the colour unchanged.
	/// </summary>
	public void UpdateBadge()
	{
		mChaseBadge.enabled = false;
		mMarshallBadge.enabled = false;
		mSkyeBadge.enabled = false;
		mRubbleBadge.enabled = false;
		mRockyBadge.enabled = false;
		mZumaBadge.enabled = false;
		// mEverestBadge is optional, so it is checked for null here and again in the Downtown
		// case.
		if (mEverestBadge != null) {
			mEverestBadge.enabled = false;
		}

		switch (PawPatrol_Globals.SELECTED_LEAD_PUP)
		{
		case PawPatrol_Globals.SelectedLeadPup.Chase:
			// With Chase leading, Downtown pairs him with Everest on light blue; any other level
			// pairs him with Marshall on red.
			if (PawPatrol_Globals.SELECTED_LEVEL == PawPatrol_Globals.SelectedLevel.Downtown)
			{
				if (mEverestBadge != null) {
					mEverestBadge.enabled = true;
				}
				else {
					Debug.Log("You need to add 'Everest Badge' into the inspector as a child to SupportButton! Make sure SupportButton is referencing it.");
				}
				mWidget.color = new Color(0, 0.5f, 1);
			}
			else
			{
				mMarshallBadge.enabled = true;
				mWidget.color = Color.red;
			}
			break;
		case PawPatrol_Globals.SelectedLeadPup.Marshall:
			mChaseBadge.enabled = true;
			mWidget.color = Color.blue;
			break;
		case PawPatrol_Globals.SelectedLeadPup.Skye:
			mRubbleBadge.enabled = true;
			mWidget.color = Color.yellow;
			break;
		case PawPatrol_Globals.SelectedLeadPup.Rubble:
			mSkyeBadge.enabled = true;
			mWidget.color = Color.magenta;
			break;
		case PawPatrol_Globals.SelectedLeadPup.Rocky:
			mZumaBadge.enabled = true;
			mWidget.color = new Color(1, 0.5f, 0);
			break;
		case PawPatrol_Globals.SelectedLeadPup.Zuma:
			mRockyBadge.enabled = true;
			mWidget.color = Color.green;
			break;
		case PawPatrol_Globals.SelectedLeadPup.Everest:
			mChaseBadge.enabled = true;
			mWidget.color = Color.blue;
			break;
		}
	}
}
