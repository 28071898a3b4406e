/*
 * Base for obstacles the lead pup needs a support pup to clear, built around a five-value state.
 * Subclass notify handlers set it Active, and a support-button press while Active moves it to
 * Animating. Subclass timelines call ResumeGameplay to reach Complete, which callers poll with
 * ShouldResumeGameplay. The passed trigger sets Passed and clears the controller's active impasse,
 * and all three ImpasseTriggers feed these changes through handlers attached in Build.
 */
using UnityEngine;
using System.Collections;

public class PawPatrol_Impasse : UpdateableBehaviour
{	
	protected enum ImpasseState
	{
			Inactive,
			Active,
			Animating,
			Complete,
			Passed
	};
	
	protected ImpasseState _impasseState;
	protected PawPatrol_GameplayController mGameplayController;
	protected PawPatrol_SoundFXPlayer mSoundFXPlayer;
	public ImpasseTrigger missedTrigger;
	public ImpasseTrigger notifyTrigger;
	public ImpasseTrigger passedTrigger;
	
	protected Level mLevel;
	protected LeadPup mLeadPup;
	protected bool mWasMissed = false;
	
	public PawPatrol_Impasse ()
	{
	}

	public override void Constructor(Hashtable aObject)
	{
		base.Constructor(aObject);
		// The level and controller use hard casts, which throw on a wrong type, while the sound
		// player and lead pup use as-casts that give null.
		mLevel = (Level)aObject["level"];
		mGameplayController = (PawPatrol_GameplayController)aObject["gameplay_controller"];
		mSoundFXPlayer = aObject["soundFX"] as PawPatrol_SoundFXPlayer;
		mLeadPup = aObject["leadPup"] as LeadPup;
		// Build dereferences all three triggers, so each must be assigned before construction.
		Build ();
	}
	
	public void Build ()
	{
		//setup notifyState
		notifyTrigger.onTriggerEnter += new SimpleTrigger.TriggerDelegate (NotifyTriggerEnter);
		missedTrigger.onTriggerEnter += new SimpleTrigger.TriggerDelegate (MissedTriggerEnter);
		passedTrigger.onTriggerEnter += new SimpleTrigger.TriggerDelegate (PassedTriggerEnter);
		
	}
	
	public virtual void AnimatingExecute(int aStep)
	{
		
	}
	
	/// <summary>
	/// Empty here, so only subclasses that override it make the impasse Active.
	/// </summary>
	protected virtual void NotifyTriggerEnter (Collider aCollider,SimpleTrigger s)
	{
	}
	/**
	 * Check to see if we're in the Impasse, and missed button press. Bark.
	 */
	protected virtual void MissedTriggerEnter (Collider aCollider,SimpleTrigger s)
	{
		// A miss while Active records it and plays a reminder; while Animating, the lead pup is
		// commanded to wait; other states ignore the trigger.
		if (_impasseState == ImpasseState.Active)
		{
			mGameplayController.SupportPupMissed();
			mSoundFXPlayer.PlaySoundFX("support_pup_reminder",true,false);
			mWasMissed = true;
		}
		else if(_impasseState == ImpasseState.Animating)
		{
			mLeadPup.Command("wait_for_action");
		}
		
	}	
	/**
	 * Check to see if passed through the Impasse, continue.
	 */
	protected virtual void PassedTriggerEnter (Collider aCollider,SimpleTrigger s)
	{
		// Set regardless of the current state.
		_impasseState = ImpasseState.Passed;		
		mGameplayController.SupportPupPassed();		
		mGameplayController.mActiveImpasse = null;
		mGameplayController.mHud.DisableSupportButton();
	}
	/**
	 * Animate toward going over the Impasse
	 */	
	public virtual void SupportPupButtonPressed()
	{
		if(_impasseState == ImpasseState.Active) {
			mSoundFXPlayer.PlaySoundFXOneShot("support_button",0.5f);			
			mSoundFXPlayer.PlaySoundFX("support_pup_triggered",true,false);
			mSoundFXPlayer.PlaySoundFX("support_pup_after",true,false);
			_impasseState = ImpasseState.Animating;
		}
	}
	/**
	 * Check to see if we finished animating and the gameplay should resume.
	 */
	public bool ShouldResumeGameplay()
	{
		return _impasseState == ImpasseState.Complete;
	}
	/**
	 * Mark the impasse complete so gameplay can resume.
	 */
	protected virtual void ResumeGameplay()
	{
		_impasseState = ImpasseState.Complete;
	}
	
	public void HotSpotClicked()
	{
		if(_impasseState == ImpasseState.Active) {
			mGameplayController.SupportButtonClick();
		}
	}
	
	public bool WasMissed()
	{
		return mWasMissed;
	}


}
