/*
 * Waits for the slide-to-stop animation length, then picks the next state from the gameplay state.
 */
using UnityEngine;

public class PupState_SlideToStopState : PupState
{
	public override void Enter()
	{
		mPup = (LeadPup)mPuppet;
		
		base.Enter();
	}

	public override void Execute (int aStep)
	{
		base.Execute (aStep);
		
		// Equality means this branch runs on a single step only.
		if (aStep == mPup.mSlideToStopFrameCount)
		{
			StateComplete();
			mPuppet.Command("resetState");
			
			PawPatrol_GameplayController.GameplayStateType gameState = mGameplayController.GetGameplayStateType();
			
			// Playing leads to walk, and WaitingForInteraction or AnimatingSupportPup to
			// idle_no_override; any other state gets only resetState and no new command.
			if(gameState == PawPatrol_GameplayController.GameplayStateType.Playing) 
				mPuppet.Command("walk");
			else if (gameState == PawPatrol_GameplayController.GameplayStateType.WaitingForInteraction) 
				mPuppet.Command("idle_no_override");
			else if (gameState == PawPatrol_GameplayController.GameplayStateType.AnimatingSupportPup) 
				mPuppet.Command("idle_no_override");
		}
	}
	
	public override void Command(string aCommand)
	{
		// Current state handles commands
	}
}
