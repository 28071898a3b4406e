/*
 * Drives the bulldozer to the pickup point at x = -2 and starts raising the bucket once it is
 * within 0.2 units.
 */
using UnityEngine;

public class RubbleMini_MovingToPickupState : RubbleMini_MovingState
{
	private Vector3 mDirection;			// direction in which to move
	private float mMaxVelocity = 3;		// max velocity
	private float targetX = -2;
		
	public RubbleMini_MovingToPickupState()
	{
	}
	
	public override void Enter()
	{
		base.Enter();
		
		mBulldozer.PlayAnimation("Idle");
	}
		
	override protected float GetMovementValue()
	{
		// 2% of the gap per step; from x = 0 this is -0.04, which the base class raises to -0.08.
		return (targetX - mBulldozer.transform.position.x) * 0.02f;
	}
	
	public override void Execute(int aStep)
	{
		float distance = Mathf.Abs(mBulldozer.transform.position.x - targetX);
		
		if (distance < 0.2f)
		{
			mRubbleMiniController.EnterRaiseBucket();	
		}
		
		base.Execute(aStep);
	}
	
	public override void Exit()
	{
	}
}
