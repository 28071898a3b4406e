/*
 * A landing for scripted jumps: it marks the pup as landing and restores the double jump with no
 * sound or walk force, then on step 4 picks the next state from the gameplay state.
 */
using UnityEngine;

public class PupState_ScriptedLandState : PupState
{
	private float initialXVelocity;

	public override void Enter()
	{
		base.Enter();
		
		mPup.state = LeadPup.LeadPupStateType.Landing;

		mPup.mCanDoubleJump = true;
	}
	
	public override void Execute (int aStep)
	{
		base.Execute (aStep);
		// Mapping: Playing leads to walk, WaitingForInteraction to wait_for_action, Slipping to
		// slip_on_ice, and any other state to idle.
		if (aStep == 4)
		{
			StateComplete();
			mPuppet.Command("resetState");
			PawPatrol_GameplayController.GameplayStateType gameState = mGameplayController.GetGameplayStateType();
			if(gameState == PawPatrol_GameplayController.GameplayStateType.Playing) mPuppet.Command("walk");
			else if (gameState == PawPatrol_GameplayController.GameplayStateType.WaitingForInteraction) mPuppet.Command("wait_for_action");
			else if (gameState == PawPatrol_GameplayController.GameplayStateType.Slipping) mPuppet.Command("slip_on_ice");
			else mPuppet.Command("idle");
		}
	}
	
	/// <summary>
	/// A jump cuts the landing short only while playing or in the tutorial.
	/// </summary>
	public override void Command(string aCommand)
	{
		PawPatrol_GameplayController.GameplayStateType gameState = mGameplayController.GetGameplayStateType();
		if (aCommand == "jump" && (gameState == PawPatrol_GameplayController.GameplayStateType.Playing ||gameState == PawPatrol_GameplayController.GameplayStateType.Tutorial))
		{
			StateComplete();
			mPup.Command("jump");
		}
	}
}
