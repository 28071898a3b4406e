/*
 * Subclasses must set mTargetTransform before the first Execute, which reads it, and override
 * ReachedDestination to choose what happens on arrival.
 */
using UnityEngine;

/// <summary>
/// Runs the character toward mTargetTransform, capping speed, and calls ReachedDestination within 1
/// unit.
/// </summary>
public class MarshallMini_WalkingTo : MarshallMini_State
{
    protected Transform mTargetTransform;
    protected Vector3 mMoveDirection;
    protected Vector3 mOffset;
    protected float mMaxSpeed = 3;

    public override void Enter()
    {
        base.Enter();
        Time.timeScale = 1.0f;
        mLeadPup.Animate("Run", 0.1f);
        // The offset is zeroed on every Enter; only the push direction uses it, while facing and
        // the arrival check use the bare target.
        mOffset = new Vector3(0, 0, 0);
    }

    public override void Execute(int aStep)
    {
        base.Execute(aStep);

        mMoveDirection = mTargetTransform.position + mOffset - mLeadPup.transform.position;
        mMoveDirection = mMoveDirection.normalized;

        float aDeltaX = mTargetTransform.position.x - mLeadPup.transform.position.x;
        float aDeltaZ = mTargetTransform.position.z - mLeadPup.transform.position.z;
        // Atan2(dx, dz) is the bearing measured from +z toward +x; subtracting 90 means a target
        // straight along +x (bearing 90) gives a yaw of 0.
        float aAngle = Mathf.Atan2(aDeltaX, aDeltaZ) * Mathf.Rad2Deg - 90;
        mLeadPup.mMesh.transform.rotation = Quaternion.Euler(mLeadPup.mMesh.transform.eulerAngles.x, aAngle, mLeadPup.mMesh.transform.eulerAngles.z);

        // The speed check comes before the push, so one push of 10 can carry speed well past
        // mMaxSpeed; the cap only blocks further pushes.
        if (mLeadPup.rigidbody.velocity.magnitude < mMaxSpeed)
        {
            mLeadPup.rigidbody.AddForce(mMoveDirection * 10, ForceMode.VelocityChange);
        }

        float aDistance = Vector3.Distance(mTargetTransform.position, mLeadPup.rigidbody.transform.position);
        if (aDistance < 1)
        {
            // Called on every step while within 1 unit, not once, unless the override leaves this
            // state.
            ReachedDestination();
        }
    }

    protected virtual void ReachedDestination()
    {
    }

    public override void Exit()
    {
    }
}
