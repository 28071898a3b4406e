/*
 * Walks the lead pup to the current bin's drop location, calling MoveObjectWithClaw each step,
 * then starts dropping the object.
 */
using UnityEngine;

public class RockyMini_WalkingToBin : RockyMini_WalkingTo
{
    private Vector3 mDirection;
    private float mMaxVelocity = 3;

    public RockyMini_WalkingToBin()
    {

    }

    public override void Enter()
    {
        Time.timeScale = 1;
        mTargetTransform = mRockyMiniController.mCurrentBin.mDropLocation.transform;
        // The z offset depends on the bin's side and the stored direction. Bin to the left with
        // Left gives 0, with Right gives 0.5. Bin to the right with Right gives 0, otherwise 0.43.
        if(mTargetTransform.transform.position.x < mLeadPup.transform.position.x)
        {
            mOffset = new Vector3(0, 0, mRockyMiniController.mCurrentDirection == "Left" ? -0f : 0.5f);
        }
        else
        {
            mOffset = new Vector3(0, 0, mRockyMiniController.mCurrentDirection == "Right" ? -0f : 0.43f);
        }

        base.Enter();
    }

    public override void Execute(int aStep)
    {
        base.Execute(aStep);
        mRockyMiniController.MoveObjectWithClaw();
    }

    public override void Exit()
    {

    }

    protected override void ReachedDestination()
    {
        mRockyMiniController.EnterDroppingObject();
    }
}
