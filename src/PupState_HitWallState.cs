/*
 * Reaction to hitting a wall: a warning plays, a moving pup slides to a stop with its speed
 * damped, and a stopped pup goes straight to waiting for a jump if there is room, or backpedals to
 * make room.
 */
using UnityEngine;

public class PupState_HitWallState : PupState
{
	
	public override void Enter()
	{
		mPup = (LeadPup)mPuppet;
		base.Enter();
		
		mGameplayController.PlayWarningSound();
		
		// Above 0.1 forward speed the pup slides; otherwise the next state is chosen at once in
		// Enter.
		if (mPup.rigidbody.velocity.x > 0.1f)
		{
			mPup.Animate("Slide_To_Stop");
		}
		else
		{
			if (mPup.RoomToForwardJump() != null)
			{
				mPuppet.Command("resetState");
				mPuppet.Command("waiting_for_jump");
			}
			else
			{
				
				mPuppet.Command("resetState");
				mPuppet.Command("backpedal_for_jump");
			}
		}
	}
	
	public override void Exit()
	{
	}
	
	public override void Execute (int aStep)
	{
		base.Execute (aStep);
		
		// Steps 1 to 4 each keep 90% of the horizontal speed: 5 becomes about 3.28 after four
		// steps.
		if (aStep > 0 && aStep < 5)
		{
			mPup.rigidbody.velocity = new Vector3(mPup.rigidbody.velocity.x * 0.9f, mPup.rigidbody.velocity.y, mPup.rigidbody.velocity.z);
		}
		else if (aStep >= mPup.mSlideToStopFrameCount)
		{
			// RoomToForwardJump returning non-null means a jump can be made from here.
			if (mPup.RoomToForwardJump() != null)
			{
				mPuppet.Command("resetState");
				mPuppet.Command("waiting_for_jump");
			}
			else
			{
				mPuppet.Command("resetState");
				mPuppet.Command("backpedal_for_jump");
			}
		}
	}
	
	public override void Command(string aCommand)
	{
		// Current state handles commands
	}
}
