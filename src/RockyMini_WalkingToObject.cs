/*
 * Walks the lead pup to the controller's current object and starts picking it up on arrival.
 */
using UnityEngine;

public class RockyMini_WalkingToObject : RockyMini_WalkingTo
{
    private Vector3 mDirection;
    private float mMaxVelocity = 3;

    public RockyMini_WalkingToObject()
    {

    }

    public override void Enter()
    {
        base.Enter();
        Time.timeScale = 1;
        mTargetTransform = mRockyMiniController.mCurrentObject.transform;

        // Records the direction that WalkingToBin reads later. An object left of the pup gives
        // Right and a stop 0.5 units further left; an object to the right gives Left and a stop
        // 0.5 further right. Both stops are 0.4 along z.
        if(mTargetTransform.transform.position.x < mLeadPup.transform.position.x)
        {
            mRockyMiniController.mCurrentDirection = "Right";
            mOffset = new Vector3(-0.5f, 0, 0.4f);
        }
        else
        {
            mRockyMiniController.mCurrentDirection = "Left";
            mOffset = new Vector3(0.5f, 0, 0.4f);
        }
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
        mRockyMiniController.EnterPickingUpObject();
    }
}
