/*
 * Moves the bulldozer along x by a per-step amount that subclasses supply through
 * GetMovementValue, turning it to face the direction of travel first; the base value of zero
 * leaves it still.
 */
using UnityEngine;

public class RubbleMini_MovingState : RubbleMini_State
{
	private Vector3 mDirection;			// direction in which to move
	private float mMaxVelocity = 4;		// max velocity
	private float mMinMovementX = 0.08f;

	public RubbleMini_MovingState()
	{
	}
	
	public override void Execute(int aStep)
	{
		base.Execute(aStep);
		
		float movementValue = GetMovementValue();
		bool doMove = true;
		
		// Moving left eases yaw 20% of the way toward 180 each step, and holds position while yaw
		// is still below 90 so the dozer turns before driving.
		if (movementValue < 0)
		{
			if (mBulldozer.transform.eulerAngles.y < 90)
			{
				doMove = false;
			}
			
			// Small steps are raised to 0.08 in size so the dozer never crawls; a request of -0.02
			// becomes -0.08.
			if (movementValue > -mMinMovementX)
				movementValue = -mMinMovementX;
			mBulldozer.transform.rotation = Quaternion.Euler(mBulldozer.transform.eulerAngles.x, mBulldozer.transform.eulerAngles.y + (180 - mBulldozer.transform.eulerAngles.y) * 0.2f, mBulldozer.transform.eulerAngles.z);
		}
		else if (movementValue > 0)
		{
			// Moving right decays yaw by 20% each step toward 0, and movement waits until yaw is
			// 90 or less.
			if (mBulldozer.transform.eulerAngles.y > 90)
			{
				doMove = false;
			}

			if (movementValue < mMinMovementX)
				movementValue = mMinMovementX;
			mBulldozer.transform.rotation = Quaternion.Euler(mBulldozer.transform.eulerAngles.x, mBulldozer.transform.eulerAngles.y - mBulldozer.transform.eulerAngles.y * 0.2f, mBulldozer.transform.eulerAngles.z);
		}
		
		if (doMove)
		{
			mBulldozer.transform.position = new Vector3(mBulldozer.transform.position.x + movementValue, mBulldozer.transform.position.y, mBulldozer.transform.position.z);
		}
	}
	
	virtual protected float GetMovementValue()
	{
		return 0;
	}
	
	public override void Exit()
	{
	}
}
