using UnityEngine;

/// <summary>
/// Walks the lead pup to the current segment's start location and stops facing yaw 90. At step 30
/// it hands the camera the segment's camera position. On arrival it waits for a tree click.
/// </summary>
public class ChaseMini_WalkingToSegment : ChaseMini_WalkingTo
{
	
	Vector3 mDirection;	
	float mMaxVelocity = 3;


	public override void Enter()
	{
		base.Enter();
	
		Time.timeScale = 1;
		
		mTargetTransform = mChaseMiniController.GetCurrentLevelSegment().mStartLocation.gameObject.transform;
		mStopTargetRotation = Quaternion.Euler(0, 90, 0);
	}
	

	public override void Execute(int aStep)
	{
		base.Execute(aStep);
		
		if(aStep == 30)
		{
			// Setting the camera destination only once, at step 30, lets the camera hold on the
			// pup briefly before it moves.
			mCamera.mDestination = mChaseMiniController.GetCurrentLevelSegment().mCameraPosition;
		}
	}
	public override void Exit()
	{
		
	}
	protected override void ReachedDestination()
	{
		mChaseMiniController.EnterWaitingForTreeClick();
	}
}
