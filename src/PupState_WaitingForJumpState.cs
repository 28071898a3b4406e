/*
 * Holds the pup in place until a "jump" command, which it turns into a forward jump.
 */
using UnityEngine;

public class PupState_WaitingForJumpState : PupState
{
	private bool readyToJump;
	public override void Enter()
	{
		mPup = (LeadPup)mPuppet;
		
		// Enter sets the flag each time, so a jump is accepted at once after entering.
		readyToJump = true;
		
		base.Enter();
	}
	
	public override void Execute (int aStep)
	{
	}
	
	public override void Command(string aCommand)
	{
		Debug.Log(aCommand);
		if (readyToJump && aCommand == "jump")
		{
			StateComplete();
			mPuppet.Command("resetState");
			mPup.Command("forwardjump");
		}
	}
}
