/*
 * Moves the bulldozer toward the current sign while it carries a snowball, and starts lowering the
 * bucket once it is within 0.5 units along x.
 */
using UnityEngine;

public class RubbleMini_CarryingSnowballState : RubbleMini_MovingState
{
    Vector3 mDirection;
    float mMaxVelocity = 3;
    float mLastMovement;
    float mDist;
    int mStep;
    
    public override void Enter()
    {
        base.Enter();
        Time.timeScale = 1.0f;
        mLastMovement = 0;
    }
	
    public override void Execute(int aStep)
    {
        base.Execute(aStep);
        mStep = aStep;

        // Uses the distance last stored by GetMovementValue.
        if (Mathf.Abs(mDist) < 0.5f)
        {
            mRubbleMiniController.EnterLowerBucket();
        }
    }

    public override void Exit()
    {
    }

    protected override float GetMovementValue()
    {
        mDist = mRubbleMiniController.mCurrentSign.transform.position.x - mBulldozer.transform.position.x;
        // Movement is 2% of the remaining signed x distance: 10 units away gives 0.2, shrinking as
        // the dozer nears the sign.
        return mDist * 0.02f;
    }
}
