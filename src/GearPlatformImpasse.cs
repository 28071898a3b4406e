/*
 * Raises a gear platform when the helper pup, Rocky or Zuma, flips a switch. Constructor hides the
 * lead pup's own model. The support pup button, while the impasse is active, plays the helper's
 * switch clip. AnimatingExecute starts the platform and a looping gears sound at step 10, then
 * stops the sound and resumes gameplay at step 50.
 */
using UnityEngine;
using System.Collections;

public class GearPlatformImpasse : PawPatrol_Impasse
{
	public Animation mPlatformAnim;
	public Animation mZumaAnim;
	public Animation mRockyAnim;
	public Animation mControls;

	AudioSource mGearsAudioClip;

	public GearPlatformImpasse():base()
	{
	}
	
	public override void Constructor(Hashtable aObject)
	{	
		base.Constructor(aObject);
		
		if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Zuma)
		{
			PawPatrol_Utils.SetLayerRecursively(mZumaAnim.gameObject, PawPatrol_Layers.NO_RENDER);
		}
		else
		{
			PawPatrol_Utils.SetLayerRecursively(mRockyAnim.gameObject, PawPatrol_Layers.NO_RENDER);

		}
	}
	
	public override void AnimatingExecute(int aStep)
	{
		if(aStep == 10)
		{
			mPlatformAnim.Play();
			mControls.Play("Switch");

			mGearsAudioClip = mSoundFXPlayer.PlaySoundFXOneShot("gears");
			// The returned source is checked before use, here and at step 50, so a missing source
			// skips both the loop and the stop.
			if( mGearsAudioClip  ) {
				mGearsAudioClip.loop = true;
			}
		}
		if(aStep == 41)
		{
			if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Zuma)
			{
				mRockyAnim.Play("Impasse_Idle_2");
				// Speed 2 doubles the rate of Rocky's idle clip.
				mRockyAnim["Impasse_Idle_2"].speed = 2f;
			}
		}
		if(aStep == 50)
		{
			if( mGearsAudioClip  ) {
				mGearsAudioClip.Stop();
			}
			ResumeGameplay();
		}
	}
	
	protected override void NotifyTriggerEnter(Collider aCollider, SimpleTrigger s)
	{
		mSoundFXPlayer.PlaySoundFX("support_pup_warning");
		
		_impasseState = ImpasseState.Active;
		mGameplayController.SupportPupNotify();

		mGameplayController.mActiveImpasse = this;
	}
	
	public override void SupportPupButtonPressed()
	{
		if(_impasseState == ImpasseState.Active)
		{
			if(PawPatrol_Globals.SELECTED_LEAD_PUP == PawPatrol_Globals.SelectedLeadPup.Zuma)
			{
				mRockyAnim.Play("Activate_Switch");
			}
			else
			{
				mZumaAnim.Play("Activate_Switch");
			}
		}
		
		base.SupportPupButtonPressed();
	}

}
