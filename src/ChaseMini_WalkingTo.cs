/*
 * Each subclass sets mTargetTransform after base.Enter, and sometimes mOffset and
 * mStopTargetRotation too. Every Execute call either steers with capped impulses or counts settle
 * steps. Arrival within 1 unit either plays Slide_To_Stop and turns the mesh toward
 * mStopTargetRotation for 20 steps before calling ReachedDestination, or calls it at once when
 * mSlideToStop is false.
 */
using UnityEngine;

/// <summary>
/// Shared impulse-driven move toward mTargetTransform plus mOffset; subclasses set the target and
/// ReachedDestination.
/// </summary>
public class ChaseMini_WalkingTo : ChaseMini_State
{
	
	protected Vector3 mDirection;	
	protected float mMaxVelocity = 3;
	protected Transform mTargetTransform;
	protected Vector3 mOffset;
	protected bool mReachedDestination = false;
	/// <summary>
	/// Not reset in Enter, so a subclass that clears it keeps it cleared for later entries of that
	/// instance.
	/// </summary>
	protected bool mSlideToStop = true;
	int framesAtDestination = 0;
	/// <summary>
	/// Last measured distance to the target, left protected so subclasses can react to it after
	/// base.Execute. It stops updating once the target is reached.
	/// </summary>
	protected float mDist;
	protected Quaternion mStopTargetRotation;
	
	
	public override void Enter()
	{
		base.Enter();
		
		Time.timeScale = 1;
		
		mLeadPup.Animate("Run", 0.1f);
		mOffset = new Vector3(0,0,0);
		mReachedDestination = false;
		// Default facing after the slide; subclasses set theirs after this base call.
		mStopTargetRotation = Quaternion.identity;
		
	
		
	}
	

	public override void Execute(int aStep)
	{
		base.Execute(aStep);

		if (mReachedDestination)
		{
			framesAtDestination++;
			mLeadPup.mMesh.transform.rotation = Quaternion.Lerp(mLeadPup.mMesh.transform.rotation, mStopTargetRotation, Time.deltaTime * 5);
			
			if (framesAtDestination == 20)
				ReachedDestination();
				
		}
		else
		{
			mDirection = (mTargetTransform.position+ mOffset) - mLeadPup.transform.position;
			mDirection = mDirection.normalized;
			
			// Calc Angle
			float deltaX = mTargetTransform.position.x+ mOffset.x - mLeadPup.transform.position.x;
			float deltaZ = mTargetTransform.position.z+ mOffset.z - mLeadPup.transform.position.z;
			// The yaw is measured from +z minus 90: a target along +x gives 0 and one along +z
			// gives -90.
			float angle = (Mathf.Atan2(deltaX , deltaZ) * Mathf.Rad2Deg) - 90;
			
			mLeadPup.mMesh.transform.rotation = Quaternion.Euler(mLeadPup.mMesh.transform.eulerAngles.x, angle, mLeadPup.mMesh.transform.eulerAngles.z);
			
			// An impulse of 10 is applied only below speed 3, which caps the top speed without
			// braking.
			if (mLeadPup.rigidbody.velocity.magnitude < mMaxVelocity)
			{
				mLeadPup.rigidbody.AddForce(mDirection* 10, ForceMode.Impulse);
			}
			
			mDist = Vector3.Distance(mTargetTransform.position+ mOffset, mLeadPup.rigidbody.transform.position);
			if (mDist < 1f)
			{
				
				mReachedDestination= true;
				// Reset at arrival so the 20-step settle count starts fresh each time.
				framesAtDestination = 0;
				
				// Let him SLIDE to a stop
				if (mSlideToStop)
					mLeadPup.Animate("Slide_To_Stop", 0.1f);
				else 
					ReachedDestination();
			}
		}
		
	}
	
	/// <summary>
	/// Hook for subclasses; the base does nothing on arrival.
	/// </summary>
	protected virtual void ReachedDestination()
	{
		
	}
	public override void Exit()
	{
	}
}
