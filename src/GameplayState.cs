/*
 * Base for the gameplay states. Constructor copies shared scene objects out of the controller's
 * hashtable by fixed string keys into protected fields for subclasses, and keeps the whole table.
 */
using UnityEngine;
using System.Collections;

public class GameplayState : UpdateableState {

	protected PawPatrolCamera mCamera;
	protected LeadPup mLeadPup;
	protected Level mLevel;
	protected Hashtable mStandardConstructor;
	protected PawPatrol_Hud mHud;
	protected PawPatrol_PupPad mPupPad;
	protected PawPatrol_GameplayController mGameplayController;
	protected PawPatrol_SoundFXPlayer mSoundFX;
	protected PawPatrol_Transition mTransition;
	
	public override void Constructor (Hashtable aObject) {
		base.Constructor(aObject);
		
		// Each lookup casts with as, so a missing key or an object of another type leaves the
		// field null rather than throwing.
		mCamera = aObject["camera"] as PawPatrolCamera;
		mLeadPup = aObject["leadPup"] as LeadPup;
		mLevel = aObject["level"] as Level;
		mHud = aObject["hud"] as PawPatrol_Hud;
		mPupPad = aObject["puppad"] as PawPatrol_PupPad;
		mGameplayController = aObject["gameplay_controller"] as PawPatrol_GameplayController;
		mSoundFX = aObject["soundFX"] as PawPatrol_SoundFXPlayer;
		mTransition = aObject["transition"] as PawPatrol_Transition;
		
		mStandardConstructor = aObject;
	}
}
