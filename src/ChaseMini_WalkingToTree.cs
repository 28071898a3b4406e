using UnityEngine;

/// <summary>
/// Walks the lead pup to the selected tree and plays a "good" cue. It sends the camera to that
/// tree's camera target, and starts sniffing on arrival.
/// </summary>
public class ChaseMini_WalkingToTree : ChaseMini_WalkingTo
{
	public override void Enter()
	{
		base.Enter();
		
		Time.timeScale = 1;

		mTargetTransform = mChaseMiniController.GetCurrentLevelSegment().GetSelectedTree().gameObject.transform;

		// Stops 1.5 units toward -x and 0.5 toward -z of the tree's position rather than on it.
		mOffset = new Vector3(-1.5f, 0, -.5f);

		mCamera.mDestination = mChaseMiniController.GetCurrentLevelSegment().GetSelectedTree().mCameraTarget;
		
		mSoundFX.PlaySoundFX("good", false, true);
	}

	public override void Execute(int aStep)
	{
		base.Execute(aStep);
	}
	
	public override void Exit()
	{
		
	}
	protected override void ReachedDestination()
	{
		mChaseMiniController.EnterSniffing();
	}
}
