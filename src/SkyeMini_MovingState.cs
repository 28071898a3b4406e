/*
 * Base for states that move the helicopter sideways. On each step it asks the subclass for a
 * signed movement value and eases the yaw toward 180 degrees when the value is negative or toward
 * 0 when it is positive. A value of exactly zero leaves the yaw as it is. Subclasses supply
 * GetMovementValue and MovementComplete.
 */
using UnityEngine;
using strange.extensions.injector;

public class SkyeMini_MovingState : SkyeMini_State
{
	private Vector3 mDirection;
	private float mMaxVelocity = 4f;
	
	protected bool mRotate;
	
	private float mMinMovementX = 0.08f;
	
	public override void Enter ()
	{
		base.Enter();
	}
	
	public override void Execute (int aStep)
	{
		base.Execute(aStep);
		
		float movement = GetMovementValue();
		
		bool rotate = true;
		if(movement < 0)
		{
			if(mHelicopter.transform.eulerAngles.y < 90f)
			{
				rotate = false;
			}
			
			// Small values are raised to a size of 0.08, so -0.02 becomes -0.08.
			if(movement > -mMinMovementX)
			{
				movement = -mMinMovementX;
			}
			
			// Each step closes 5% of the gap to 180 degrees: a yaw of 0 becomes 9, then 17.55.
			mHelicopter.transform.rotation = Quaternion.Euler(mHelicopter.transform.eulerAngles.x, mHelicopter.transform.eulerAngles.y + (180f - mHelicopter.transform.eulerAngles.y) * .05f, mHelicopter.transform.eulerAngles.z);
		}
		else if(movement > 0)
		{
			if(mHelicopter.transform.eulerAngles.y > 90f)
			{
				rotate = false;
			}
			
			if(movement < mMinMovementX)
			{
				movement = mMinMovementX;
			}
			
			// Each step moves the yaw 5% of the way to 0: 180 becomes 171.
			mHelicopter.transform.rotation = Quaternion.Euler(mHelicopter.transform.eulerAngles.x, mHelicopter.transform.eulerAngles.y - (mHelicopter.transform.eulerAngles.y)*.05f, mHelicopter.transform.eulerAngles.z);
		}
		
		if(rotate)
		{
		}
		
	}

	protected virtual float GetMovementValue()
	{
		return 0f;
	}
	
	public override void Exit ()
	{
	}
	
	protected virtual void MovementComplete()
	{
	}
}
