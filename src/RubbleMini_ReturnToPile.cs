using UnityEngine;

/// <summary>
/// Drives the bulldozer one full unit per step toward x = 28, then hands over to carrying the
/// snowball once it is within 0.5 units.
/// </summary>
public class RubbleMini_ReturnToPile : RubbleMini_MovingState
{
	private Vector3 mDirection;			// direction in which to move
	private float mMaxVelocity = 3;		// max velocity

	public RubbleMini_ReturnToPile()
	{
	}
		
	public override void Enter()
	{
		base.Enter();
	}
		
	override protected float GetMovementValue()
	{
		// A fixed ±1 is above the 0.08 minimum, so the base class uses it as it is.
		return mBulldozer.transform.position.x < 28 ? 1 : -1;
	}
	
	public override void Execute(int aStep)
	{
		float distance = Mathf.Abs(mBulldozer.transform.position.x - 28);
		
		if (distance < 0.5f)
		{
			mRubbleMiniController.EnterCarryingSnowball();	
		}
		
		base.Execute(aStep);
	}
	
	public override void Exit()
	{
	}
}
