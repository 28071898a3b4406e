/*
 * Moving state that flies back to the debris location and then enters the carrying state when the
 * move completes.
 */
using UnityEngine;
using strange.extensions.injector;

public class SkyeMini_ReturnToPile : SkyeMini_MovingState
{
	private Vector3 mDirection;
	private float mMaxVelocity = 3f;

	private float moveDirection;
	
	public override void Enter ()
	{
		base.Enter ();
		
		mHelicopter.moveComplete.AddOnce(MovementComplete);
		
		mHelicopter.MoveTo(mSkyeMiniController.mDebrisLocation.transform, 2f);
	}

	protected override float GetMovementValue ()
	{
		return moveDirection;
	}
	
	public override void Execute (int aStep)
	{
		// Picks a unit direction from which side of the pile the helicopter is on. With the
		// helicopter at x 2 and the pile at 5, dist is -3 and the direction is 1. When the two are
		// equal the direction is -1. This runs before base.Execute so the base reads the new
		// value.
		float dist = mHelicopter.transform.position.x - mSkyeMiniController.mDebrisLocation.transform.position.x;
		
		if(dist < 0)
		{
			moveDirection = 1f;
		}
		else
		{
			moveDirection = -1f;
		}

		if(mHelicopter.mCarryingDebris != null)
		{
			mHelicopter.mCarryingDebris.transform.position = mHelicopter.mClawLocation.transform.position;
		}

		base.Execute(aStep);

	}
	public override void Exit ()
	{
	}

	protected override void MovementComplete ()
	{
		mSkyeMiniController.EnterCarryingDebris();
	}
}
