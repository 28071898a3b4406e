/*
 * A jump from the ground: on step 2 it applies the jump force, switches to glide and, in the
 * tutorial, reports the jump to the gameplay controller.
 */
using UnityEngine;

public class PupState_JumpState : PupState
{
	public override void Enter()
	{
		mPup = (LeadPup)mPuppet;
		
		base.Enter();
	}
	
	public override void Execute (int aStep)
	{
		base.Execute (aStep);
		
		// Steps 0 and 1 only run the base Execute.
		if (aStep == 2)
		{
			mPup.rigidbody.AddForce(new Vector3(0,mPup.mJumpForce * 1.0f,0));
			StateComplete();
			mPuppet.Command("resetState");
			mPuppet.Command("glide");
			
			if(mGameplayController.GetGameplayStateType() == PawPatrol_GameplayController.GameplayStateType.Tutorial) {
				mGameplayController.TutorialJump();
			}
		}
	}
	
	public override void Command(string aCommand)
	{
		// Current state handles commands
	}
}
