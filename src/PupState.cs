/*
 * Base for lead pup states. Constructor takes the gameplay controller and its level's sound
 * player; Enter casts the owning puppet to LeadPup before base entry.
 */
using System.Collections;

public class PupState : PuppetState {
	protected LeadPup mPup;
	protected PawPatrol_GameplayController mGameplayController;
	protected PawPatrol_SoundFXPlayer mSoundFXPlayer;
	
	public override void Enter () {
		mPup = (LeadPup)mPuppet;

		base.Enter();
	}

	public override void Constructor(Hashtable aObject)
	{
		base.Constructor(aObject);

		mGameplayController = (PawPatrol_GameplayController)aObject["gameplay_controller"];
		mSoundFXPlayer = mGameplayController.mLevel.mSoundFXPlayer;
	}
}
