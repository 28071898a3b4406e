/*
 * Drives the empty bulldozer back toward x = -2.5 through the shared movement in the base class,
 * and switches to waiting for a click once it is within 2.5 units.
 */
using UnityEngine;

public class RubbleMini_MovingEmptyState : RubbleMini_MovingState
{
	private Vector3 mDirection;			// direction in which to move
	private float mMaxVelocity = 3;		// max velocity
	private float targetX = -2.5f;
	
	public RubbleMini_MovingEmptyState()
	{
	}
	
	public override void Enter()
	{
		base.Enter();
		mBulldozer.PlayAnimation("Idle");
	}
		
	override protected float GetMovementValue()
	{
		// Speed is 2% of the remaining gap, signed toward the target; from x = 7.5 that is -0.2
		// per step.
		return (targetX - mBulldozer.transform.position.x) * 0.02f;
	}
	
	public override void Execute(int aStep)
	{
		float distance = Mathf.Abs(mBulldozer.transform.position.x - targetX);
		
		if (distance < 2.5)
		{
			mRubbleMiniController.EnterWaitingForClick();	
		}
		
		base.Execute(aStep);
	}
	
	public override void Exit()
	{
	}
}
