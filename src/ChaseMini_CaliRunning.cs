/*
 * Runs Cali toward mTargetTransform plus mOffset, which by default is the current segment's
 * leaving waypoint. Each step while under the speed cap, it pushes her with physics impulses.
 * Within 1 unit it idles the lead pup. Over 20 more Execute calls it eases the mesh upright, then
 * asks the controller to enter walking-to-waypoint. Subclasses may replace the target and offset
 * after calling Enter.
 */
using UnityEngine;

public class ChaseMini_CaliRunning : ChaseMini_State
{
	Vector3 mDirection;	
	float mMaxVelocity = 3;
	protected Transform mTargetTransform;
	protected Vector3 mOffset;
	protected bool mReachedDestination = false;
	int framesAtDestination = 0;
	
	
	public override void Enter()
	{
		base.Enter();
		
		Time.timeScale = 1;
		
		mTargetTransform = mChaseMiniController.GetCurrentLevelSegment().mLeavingWayPoint.gameObject.transform;
		mCali.Animate("Run", 0.1f);
		mOffset = new Vector3(0,0,0);
		mReachedDestination = false;
		// Reset here so a re-entered state again waits the full 20 settle steps.
		framesAtDestination = 0;

	}
	

	public override void Execute(int aStep)
	{
		base.Execute(aStep);

		if (mReachedDestination)
		{
			framesAtDestination++;
			mCali.mMesh.transform.rotation = Quaternion.Lerp(mCali.mMesh.transform.rotation, Quaternion.identity, Time.deltaTime* 5);
			
			// The settle count is fixed at 20 Execute calls; the Lerp above only moves part of the
			// way toward upright in that time.
			if (framesAtDestination == 20)
				ReachedDestination();
			}
		else
		{
			mDirection = (mTargetTransform.position + mOffset) - mCali.transform.position;
			mDirection = mDirection.normalized;
			
			// Calc Angle
			float deltaX = mTargetTransform.position.x+ mOffset.x - mCali.transform.position.x;
			float deltaZ = mTargetTransform.position.z+ mOffset.z - mCali.transform.position.z;
			// The yaw is measured from +z. A target straight along +x gives atan2 = 90 and a yaw
			// of 0; a target along +z gives a yaw of -90.
			float angle = (Mathf.Atan2(deltaX, deltaZ) * Mathf.Rad2Deg) - 90;
			
			mCali.mMesh.transform.rotation = Quaternion.Euler(mCali.mMesh.transform.eulerAngles.x, angle, mCali.mMesh.transform.eulerAngles.z);
			
			// An impulse of 10 is applied only while speed is under 3, which caps the top speed
			// without braking.
			if (mCali.rigidbody.velocity.magnitude < mMaxVelocity)
			{
				mCali.rigidbody.AddForce(mDirection* 10, ForceMode.Impulse);
			}
		
			float dist = Vector3.Distance(mTargetTransform.position+ mOffset, mCali.rigidbody.transform.position);
			if (dist < 1f)
			{
				mReachedDestination= true;
				mLeadPup.Animate("Idle", 1f);
			}			
		
		}	
	}

	public override void Exit()
	{
		
	}
	void ReachedDestination()
	{
		mChaseMiniController.EnterWalkingToWayPoint();
	}
}
