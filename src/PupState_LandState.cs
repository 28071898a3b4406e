/*
 * The landing step after a glide: it marks the pup as landing, plays a quieter land sound unless
 * one is still playing, restores the double jump, and pushes forward for a few steps. On step 4 it
 * picks the next state from the gameplay state, and a jump command is accepted only while playing
 * or in the tutorial.
 */
using UnityEngine;

public class PupState_LandState : PupState
{
	private float initialXVelocity;

	private AudioSource mLandAudioSrc;

	/// <summary>
	/// A multiplier of 0.2 cuts the land sound to a fifth of the volume it starts at.
	/// </summary>
	private float mLandSoundVolume = 0.2f;

	public override void Enter()
	{
		base.Enter();
		
		mPup.state = LeadPup.LeadPupStateType.Landing;
		
		// only play land sound if one isn't already playing
		if(mLandAudioSrc == null || !mLandAudioSrc.isPlaying)
		{
			mLandAudioSrc = mSoundFXPlayer.PlaySoundFXOneShot("land", 0.5f);
			mLandAudioSrc.volume *= mLandSoundVolume;
		}
		// Landing restores the double jump that was used up in the air.
		mPup.mCanDoubleJump = true;
	}
	
	public override void Execute (int aStep)
	{
		base.Execute (aStep);
		
		// A walk force of 4 keeps the pup moving forward through the landing.
		mPup.applyWalkForce(4);
		
		if (aStep == 4)
		{
			
			StateComplete();
			mPuppet.Command("resetState");
			// Dropping the source means the next landing always starts a new sound, even if this
			// one is still playing.
			mLandAudioSrc = null;
			
			PawPatrol_GameplayController.GameplayStateType gameState = mGameplayController.GetGameplayStateType();
			// Playing leads to walk, WaitingForInteraction to wait_for_action, Slipping to
			// slip_on_ice, and any other state, such as Tutorial, to idle.
			if(gameState == PawPatrol_GameplayController.GameplayStateType.Playing) mPuppet.Command("walk");
			else if (gameState == PawPatrol_GameplayController.GameplayStateType.WaitingForInteraction) mPuppet.Command("wait_for_action");
			else if (gameState == PawPatrol_GameplayController.GameplayStateType.Slipping) mPuppet.Command("slip_on_ice");
			else mPuppet.Command("idle");
			
			
		}
	}
	
	public override void Command(string aCommand)
	{
		PawPatrol_GameplayController.GameplayStateType gameState = mGameplayController.GetGameplayStateType();
		// Other gameplay states ignore the jump, so the landing runs through to step 4.
		if (aCommand == "jump" && (gameState == PawPatrol_GameplayController.GameplayStateType.Playing || gameState == PawPatrol_GameplayController.GameplayStateType.Tutorial))
		{
			StateComplete();
			mPup.Command("jump");
		}
	}
}
