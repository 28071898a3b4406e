/*
 * A shake state that levels the pup and returns it to walking on step 80.
 */
using UnityEngine;

public class PupState_ShakeState : PupState
{
	public override void Enter()
	{
		mPup = (LeadPup)mPuppet;
		// Rotation is zeroed before base.Enter runs.
		mPup.setZRotation(0f);
		base.Enter();
	}
	
	public override void Exit()
	{
	}
	
	public override void Execute (int aStep)
	{
		base.Execute (aStep);
		
		// Equality means the exit fires only if step 80 is reached exactly.
		if (aStep == 80)
		{
			StateComplete();
			mPuppet.Command("resetState");
			mPuppet.Command("walk");
		}
	}
	
	public override void Command(string aCommand)
	{
		// Current state handles commands
	}
}
