using UnityEngine;

/// <summary>
/// Runs the lead pup to the current segment's leaving waypoint without a slide. Once within 3 units
/// it moves the camera to the segment's camera position. On arrival it walks on toward the segment
/// start.
/// </summary>
public class ChaseMini_WalkingToWayPoint : ChaseMini_WalkingTo
{
	
	Vector3 mDirection;	
	float mMaxVelocity = 3;


	public override void Enter()
	{
		base.Enter();
		
		Time.timeScale = 1;
		
		// Set after base.Enter, so this instance skips the slide on every entry; the field is
		// never set back to true.
		mSlideToStop = false;
	
		mTargetTransform = mChaseMiniController.GetCurrentLevelSegment().mLeavingWayPoint.gameObject.transform;
		
	}

	public override void Execute(int aStep)
	{
		base.Execute(aStep);

		// mDist was just refreshed by base.Execute, so the camera switch begins as soon as the pup
		// is within 3 units.
		if (mDist < 3)
		{
			mCamera.mDestination = mChaseMiniController.GetCurrentLevelSegment().mCameraPosition;
		}
	}
	
	public override void Exit()
	{
		
	}
	protected override void ReachedDestination()
	{
		mChaseMiniController.EnterWalkingToSegment();
	}
}
