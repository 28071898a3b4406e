/*
 * Walks the lead pup back to the start position and slides to a stop for the last stretch. On
 * arrival it either finishes the drop or waits for the next object.
 */
using UnityEngine;

public class RockyMini_WalkingToStart : RockyMini_WalkingTo
{
    private Vector3 mDirection;
    private float mMaxVelocity = 3;
    private bool mSliding;

    public RockyMini_WalkingToStart()
    {

    }

    public override void Enter()
    {
        Time.timeScale = 1;
        mTargetTransform = mRockyMiniController.mStartPosition.transform;
        mSliding = false;
        base.Enter();
    }

    public override void Execute(int aStep)
    {
        base.Execute(aStep);

        // mDist holds this step's distance from base.Execute. The slide starts once, at the first
        // step under 1 unit, and from then on GetTargetRotation eases toward yaw 90.
        if(!mSliding && mDist < 1)
        {
            mSliding = true;
            mLeadPup.Animate("Slide_To_Stop", 0.1f);
        }
    }

    protected override Quaternion GetTargetRotation(Vector3 aDelta)
    {
        if (mSliding)
        {
            // Lerping by deltaTime × 10 closes about a sixth of the remaining angle per frame at
            // 60 fps.
            return Quaternion.Lerp(mLeadPup.transform.rotation, Quaternion.Euler(0, 90, 0), Time.deltaTime * 10);
        }
        else
            return base.GetTargetRotation(aDelta);
    }

    public override void Exit()
    {

    }

    protected override void ReachedDestination()
    {
        // Unity's bool conversion treats a null or destroyed object as false. Trash finishes the
        // drop; otherwise the pup waits and a random object is added at the current object's item
        // location.
        if(mRockyMiniController.mCurrentObject && mRockyMiniController.mCurrentObject.mIsTrash)
        {
            mRockyMiniController.FinishedDrop();
        }
        else
        {
            mRockyMiniController.EnterWaiting();
            mRockyMiniController.mCurrentObject.mItemLocation.AddObject(mRockyMiniController.GetRandomObject());
        }
    }
}
