/*
 * Base for achievements claimed by pressing an object: a press while active disables the object,
 * runs the subclass's DoAnimation, plays the achievement sound, records the achievement for the
 * current user and starts the optional awarded particles. The object can also be disabled,
 * unclaimed, when the player enters an optional trigger. mActive is the single flag both paths
 * check, so an achievement is awarded at most once per Constructor call.
 */
using System.Collections;
using UnityEngine;

public class PawPatrol_ClickableAchievement : PawPatrol_ClickableObject
{
	public ParticleSystem mHint;
	public ParticleSystem mAwarded;
	public SimpleTrigger disableTrigger;
	protected bool mActive;
	
	public PawPatrol_Achievement mAchievement;
	
	public override void Constructor(Hashtable aObject)
	{
		// These three assignments repeat the base Constructor instead of calling it, so a missing
		// or wrongly typed entry leaves the field null.
		mGameplayController = aObject["gameplay_controller"] as PawPatrol_GameplayController;
		mSoundFXPlayer = aObject["soundFX"] as PawPatrol_SoundFXPlayer;
		mLeadPup = aObject["leadPup"] as LeadPup;
		
		mActive = true;
		
		// The hint particles start stopped.
		if(mHint != null) mHint.Stop();
		
		if(disableTrigger != null) 
			disableTrigger.onTriggerEnter += DisableTriggerEnter;
	}

	protected override void OnStart()
	{
        gameObject.layer = PawPatrol_Layers.CLICKABLES_LAYER;
    }
	
	private void OnPress(bool aPressed) 
	{
		if (mActive && aPressed) 
		{
			
			// Disabling first clears mActive before anything else runs, so further presses are
			// ignored.
			Disable ();
			DoAnimation();
			mSoundFXPlayer.PlaySoundFXOneShot("achievement", 0.5f);
			PawPatrol_User.GetCurrentUser().GotAchievement(mAchievement);
			
			if(mAwarded) mAwarded.Play();
			
		}
	}
	
	protected virtual void DoAnimation()
	{
	}
	
	/// <summary>
	/// Only a collider tagged "Player" disables the object, and only while it is still active; no
	/// achievement is given.
	/// </summary>
	protected virtual void DisableTriggerEnter(Collider aCollider, SimpleTrigger s)
	{
		if(mActive && aCollider.tag == "Player")
		{
			Disable();
		}
	}

	private void Disable()
	{
		mActive = false;
		// The whole hierarchy leaves the clickables layer that OnStart set, moving to the
		// ignore-collisions layer.
		PawPatrol_Utils.SetLayerRecursively(gameObject, PawPatrol_Layers.IGNORE_COLLISIONS_LAYER);
	}
}
