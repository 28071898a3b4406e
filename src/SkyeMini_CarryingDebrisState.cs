/*
 * Moving state that flies the helicopter, with its debris, to the current sign's target, then
 * hands over to the drop state. Enter needs mCurrentSign already set. It resets the time scale,
 * plays the carry animation, adds MovementComplete once to moveComplete and starts MoveTo. Execute
 * keeps the debris at the claw on every step.
 */
using UnityEngine;
using strange.extensions.injector;

public class SkyeMini_CarryingDebrisState : SkyeMini_MovingState
{
	private Vector3 mDirection;
	private float mMaxVelocity = 3f;
	private float mLastMovement;
	float mDist;
	
	public override void Enter ()
	{
		base.Enter ();
		
		Time.timeScale = 1f;
		
		mHelicopter.PlayAnimation("Carry_Idle",1f);
		
		mHelicopter.moveComplete.AddOnce(MovementComplete);
		
		mHelicopter.MoveTo(mSkyeMiniController.mCurrentSign.mTarget.transform, 2f);
		
		mLastMovement = 0f;
		
		mRotate = true;
		
	}
	public override void Execute (int aStep)
	{
		base.Execute(aStep);
		
		if(mHelicopter.mCarryingDebris != null)
		{
			mHelicopter.mCarryingDebris.transform.position = mHelicopter.mClawLocation.transform.position;
		}
		
	}
	public override void Exit ()
	{
	}
	protected override float GetMovementValue ()
	{
		// The signed x gap from claw to target is scaled by 0.02, so a gap of 10 gives 0.2.
		mDist = mSkyeMiniController.mCurrentSign.mTarget.transform.position.x - mHelicopter.mClawLocation.transform.position.x;
		return mDist * 0.02f;
	}
	protected override void MovementComplete ()
	{
		mSkyeMiniController.EnterDropDebris();
	}
}
