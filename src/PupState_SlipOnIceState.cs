using UnityEngine;

/// <summary>
/// Pushes forward at double walk force each step; the room check has no effect.
/// </summary>
public class PupState_SlipOnIceState : PupState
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
		
		mPup.applyWalkForce(2f);
		
		// Check if we have room for a jump
		if (aStep % 1 == 0)
		{
			if (mPup.RoomToForwardJump() != null)
			{
			}
		}
	}
	
	public override void Command(string aCommand)
	{
		// Current state handles commands
	}
}
