/*
 * Same timing as the forward jump, but it hands over to the scripted glide instead of the normal
 * glide.
 */
using UnityEngine;

public class PupState_ScriptedJumpState : PupState
{
	public override void Enter()
	{
		mPup = (LeadPup)mPuppet;
		
		base.Enter();
	}
	
	public override void Execute (int aStep)
	{
		// Execute skips base.Execute, so nothing happens before step 5.
		if (aStep == 5)
		{
			mPup.rigidbody.AddForce(new Vector3(0,mPup.mJumpForce,0));
			PawPatrol_InputManager.TouchEnded();
			StateComplete();
			mPuppet.Command("resetState");
			mPuppet.Command("scripted_glide");
		}
	}
	
	public override void Command(string aCommand)
	{
		// Current state handles commands
	}
}
