using UnityEngine;

/// <summary>
/// Walks backwards at three quarters of walk force until there is room to jump forward.
/// </summary>
public class PupState_BackpedalForJump : PupState
{
	public override void Enter()
	{
		mPup = (LeadPup)mPuppet;

		base.Enter();
	}
	
	public override void Exit()
	{

	}

	public override void Execute (int aStep)
	{
		base.Execute (aStep);
		
		mPup.applyWalkForce(-0.75f);
		
		// Check if we have room for a jump
		if (aStep % 1 == 0)
		{
			if (mPup.RoomToForwardJump()!= null)
			{
				mPuppet.Command("resetState");
				mPuppet.Command("waiting_for_jump");
			}
		}
	}
	
	public override void Command(string aCommand)
	{
		// Current state handles commands
	}
}
