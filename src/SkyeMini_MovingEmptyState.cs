/*
 * Moving state that flies the empty helicopter to the debris pile, then enters the wait for a
 * click. Enter plays the idle animation, adds MovementComplete once, starts MoveTo and turns
 * mRotate off.
 */
using UnityEngine;
using strange.extensions.injector;

public class SkyeMini_MovingEmptyState : SkyeMini_MovingState
{
	private float moveDirection = -1f;
	
	public override void Enter ()
	{
		base.Enter ();
		
		mHelicopter.PlayAnimation("Idle",1f);
		
		mHelicopter.moveComplete.AddOnce(MovementComplete);
		
		mHelicopter.MoveTo(mSkyeMiniController.mDebrisLocation.transform,2f);
		
		mRotate = false;
	}

	protected override float GetMovementValue ()
	{
		// The signed x gap to the pile times 0.02, so a pile 5 units to the left gives -0.1.
		return (mSkyeMiniController.mDebrisLocation.transform.position.x - mHelicopter.transform.position.x) * .02f;

	}
	
	public override void Execute (int aStep)
	{
		base.Execute(aStep);
	}

	public override void Exit ()
	{
	}

	protected override void MovementComplete ()
	{
		mSkyeMiniController.EnterWaitingForClick();
	}
}
