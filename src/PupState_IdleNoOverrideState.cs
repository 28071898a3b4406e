/*
 * An idle state that only a "walk" command leaves; every other command is ignored.
 */
using UnityEngine;

public class PupState_IdleNoOverrideState : PupState
{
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
