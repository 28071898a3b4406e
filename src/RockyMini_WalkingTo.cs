/*
 * Base state for walks. Each Execute step moves the lead pup straight toward mTargetTransform's
 * position plus mOffset by setting its transform, and turns it to face left or right. Once the pup
 * is within 0.5 units, it calls the ReachedDestination hook. Subclasses set the target and offset
 * in Enter and override the hook.
 */
using UnityEngine;

public class RockyMini_WalkingTo : RockyMini_State
{
    /// <summary>
    /// Must be assigned by a subclass before the first Execute, which reads its position.
    /// </summary>
    protected Transform mTargetTransform;
    protected Vector3 mTargetPosition;
    protected Vector3 mOffset;
    protected float mDist;
    protected float mCloseEnough = 3;

    public RockyMini_WalkingTo()
    {

    }

    public override void Enter()
    {
        base.Enter();

        Time.timeScale = 1;
        mLeadPup.Animate("Run", 0.1f);
    }

    public override void Execute (int aStep)
    {
        base.Execute(aStep);

        Vector3 offset = mTargetTransform.position + mOffset - mLeadPup.transform.position;

        float velocity = 0.05f;

        float movementPercent;
        // The step is a fixed 0.05 units: with 2 units left, movementPercent is 0.025, and 2 ×
        // 0.025 = 0.05. Inside 0.05 units it moves 1% of what remains.
        if (offset.magnitude > velocity)
            movementPercent = velocity / offset.magnitude;
        else
            movementPercent = 0.01f;

        mLeadPup.transform.position = mLeadPup.transform.position + offset * movementPercent;

        // Kept in a field so subclasses can read this step's distance after base.Execute returns.
        mDist = Vector3.Distance(mTargetTransform.position + mOffset, mLeadPup.rigidbody.transform.position);
        mLeadPup.transform.rotation = GetTargetRotation(offset);

        if(mDist < 0.5f)
        {
            ReachedDestination();
        }
    }

    /// <summary>
    /// An x of exactly zero also counts as not moving right and gives 180.
    /// </summary>
    protected virtual Quaternion GetTargetRotation(Vector3 aDelta)
    {
        // Keeps the pitch and roll; only the yaw flips, to 0 when moving right and to 180 otherwise.
        return Quaternion.Euler(mLeadPup.transform.eulerAngles.x, aDelta.x > 0 ? 0 : 180, mLeadPup.transform.eulerAngles.z);
    }

    protected virtual void ReachedDestination()
    {

    }

    public override void Exit()
    {
        
    }
}
