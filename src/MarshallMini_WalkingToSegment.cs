/*
 * Walks the lead pup to the current level segment's start with the camera easing after the pup; on
 * arrival the pup slides to a stop, the pack opens and the camera is pinned on the start point.
 */
using UnityEngine;

public class MarshallMini_WalkingToSegment : MarshallMini_WalkingTo
{
    private Vector3 mDirection;
    private float mMaxVelocity = 3;

    public override void Enter()
    {
        base.Enter();
        Time.timeScale = 1.0f;
        // Set after base.Enter and before the first Execute, which reads it.
        mTargetTransform = mMarshallMiniController.GetCurrentLevelSegment().mStartLocation.gameObject.transform;
        mCamera.SetTrackingTarget(mLeadPup.transform);
        mCamera.StartEasing();
        mLeadPup.transform.rotation = Quaternion.Euler(new Vector3(mLeadPup.transform.eulerAngles.x, 0, mLeadPup.transform.eulerAngles.z));
    }

    public override void Execute(int aStep)
    {
        base.Execute(aStep);
    }

    public override void Exit()
    {
        // Segment physics is switched on only when this state is left.
        mMarshallMiniController.GetCurrentLevelSegment().EnablePhysics();
    }

    protected override void ReachedDestination()
    {
        mLeadPup.Animate("Slide_To_Stop", 0.1f);
        mMarshallMiniController.EnterPackOpening();
        mCamera.SetTrackingTarget(mMarshallMiniController.GetCurrentLevelSegment().mStartLocation.gameObject.transform);
    }
}
