/*
 * A jump from standstill: on step 5 it applies the jump force, ends the current touch and switches
 * to glide.
 */
using UnityEngine;

public class PupState_ForwardJumpState : PupState
{
	public override void Enter()
	{
		mPup = (LeadPup)mPuppet;
		
		base.Enter();
	}
	
	public override void Execute (int aStep)
	{
		// Execute does not call base.Execute, so steps 0 to 4 do nothing here.
		if (aStep == 5)
		{
			mPup.rigidbody.AddForce(new Vector3(0,mPup.mJumpForce,0));
			// Ending the touch means the press that started this jump is not held into the glide.
			PawPatrol_InputManager.TouchEnded();
			StateComplete();
			mPuppet.Command("resetState");
			mPuppet.Command("glide");
		}
	}
	
	public override void Command(string aCommand)
	{
		// Current state handles commands
	}
}
