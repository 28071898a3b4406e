/*
 * Runs the crane obstacle. Constructor spawns the level's support pup at a marker and starts the
 * crane's Start clip. Entering the notify trigger marks the impasse active and registers it with
 * the gameplay controller. Pressing the support pup button while active plays the pup's switch
 * clip before the base handling. AnimatingExecute drops the crane at step 10 and resumes gameplay
 * at step 15.
 */
using UnityEngine;
using System.Collections;
using Objects;

public class CraneImpasse : PawPatrol_Impasse
{
	private LeadPup mSupportPup;
	public Animation mCraneAnim;
	public Animation mControlAnim;
	public GameObject mSupportPupLocation;
	
	public CraneImpasse():base()
	{
		
	}
	
	public override void Constructor(Hashtable aObject)
	{
		base.Constructor(aObject);
		
		// The support pup is a fresh instance of the level's support pup prefab.
		mSupportPup = ((GameObject)GameObject.Instantiate(mLevel.GetSupportPupPrefab(), mSupportPupLocation.transform.position, mSupportPupLocation.transform.rotation)).GetComponent<LeadPup>();
		mSupportPup.mSpeedParticles.Stop();
		// FreezeAll stops physics from moving or rotating the spawned pup, and parenting keeps it
		// attached to the marker.
		mSupportPup.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		mSupportPup.gameObject.transform.parent = mSupportPupLocation.gameObject.transform;
		mSupportPup.mManageZDepth = false;
		mSupportPup.Animate("Idle", 0f);
		
		mCraneAnim.Play("Start");
	}
	
	public override void AnimatingExecute(int aStep)
	{
		// make a call in the animation to resume gameplay.
		if(aStep == 15)
		{
			ResumeGameplay();
		}	
		if(aStep == 10)
		{
			mControlAnim.Play("Switch");
			mCraneAnim.Play("crane_drop");
			// Set after Play on the clip's state, so this drop runs at 2.5 times normal speed.
			mCraneAnim["crane_drop"].speed = 2.5f;
			mSoundFXPlayer.PlaySoundFXOneShot("crane");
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
			mSupportPup.Animate("Activate_Switch");
		}
		
		base.SupportPupButtonPressed();
	}
	
}
