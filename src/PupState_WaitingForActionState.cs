/*
 * A state that holds the pup until a "walk" command arrives, clearing the pup's wait flag on
 * entry.
 */
using UnityEngine;

public class PupState_WaitingForActionState : PupState
{
	public override void Enter()
	{
		mPup = (LeadPup)mPuppet;
		
		// Cleared on entry, before the base Enter runs.
		mPup.mShouldWait = false;
		
		base.Enter();
	}
	
	public override void Execute (int aStep)
	{
		Debug.Log("here");
	}

	public override void Command(string aCommand)
	{
		if (aCommand == "walk")
		{
			StateComplete();
			mPuppet.Command("resetState");
			mPup.Command("walk");
		}
	}
}
