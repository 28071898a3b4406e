/*
 * Moves the pup toward mTargetTransform, which a subclass must set before Execute runs, and calls
 * ReachedDestination on every step spent within mDistThreshold of it.
 */
using UnityEngine;

public class ZumaMini_SwimmingTo : ZumaMini_State 
{
	protected Transform mTargetTransform;
	protected Vector3 mDirection;
	protected Vector3 mOffset;
	protected float mMaxVelocity = 3;
	protected float mDistThreshold = .5f;
	
	public override void Enter ()
	{
		base.Enter ();
		
		Time.timeScale = 1;
		
		mLeadPup.Animate("JetSwim", .1f);
		
		mOffset = new Vector3(0,0,0);
	}
	
	public override void Execute (int aStep)
	{
		base.Execute (aStep);
		
		Vector3 direction = (mTargetTransform.position) - mLeadPup.transform.position;

		// Moves 0.05 units per step while farther than that: at distance 2, constSpeed becomes
		// 0.025 and the move is 2 × 0.025 = 0.05. Closer in, it moves 1% of the remaining gap.
		float constSpeed = .05f;
		
		if(direction.magnitude > constSpeed)
			constSpeed /= direction.magnitude;
		else
			constSpeed = .01f;

		mLeadPup.transform.position = mLeadPup.transform.position + direction * constSpeed;

		// Rotate to face the target.
		Quaternion destRot = Quaternion.LookRotation(mTargetTransform.position - mLeadPup.transform.position);

		mLeadPup.mMesh.transform.rotation = Quaternion.Slerp(mLeadPup.mMesh.transform.rotation, destRot, Time.deltaTime  * 2.5f);


		// Target reached once within a small threshold of it.
		float distance = Vector3.Distance (mTargetTransform.position, mLeadPup.rigidbody.transform.position);
		
		if(distance < mDistThreshold)
		{
			ReachedDestination();
		}
		
	}
	
	virtual protected void ReachedDestination()
	{
	}
	
	public override void Exit ()
	{

	}
}
