/*
 * Launches Cali into a glide, spawns falling leaves and ends the segment on landing. It inherits
 * CaliRunning's steering each step but retargets it at mLeadPup with an x offset of 1.5. Execute
 * first waits for the upward velocity to turn negative. It then treats a y velocity above -0.1 as
 * touching down.
 */
using UnityEngine;

public class ChaseMini_CaliFalling : ChaseMini_CaliRunning
{
	Vector3 mDirection;	
	float mMaxVelocity = 3;
	int mLandFrame = 1000;
	public bool mFalling;
	
	
	public override void Enter()
	{
		base.Enter();
		
		mCali.Animate("Glide_Up", 0);
		mCali.mMesh.transform.rotation = Quaternion.Euler(0, 0, -60);
		// Stops physics from spinning the body, so the tilt set on the mesh above stays in
		// control.
		mCali.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
	
		mTargetTransform = mLeadPup.transform;
		mOffset = new Vector3(1.5f, 0, 0);
		
		Vector3 dirTo = mCali.transform.position - mChaseMiniController.GetCurrentLevelSegment().mStartLocation.transform.position;
		
		// One-off force: 30 along x, the jump force upward and -100 along z. The base running
		// impulses keep acting after it.
		mCali.rigidbody.AddForce(new Vector3(30, mCali.mJumpForce* 1, -100));
		GameObject.Instantiate(mChaseMiniController.mFallingLeavesPrefab, mCali.transform.position, mCali.transform.rotation);
		
		mLandFrame = 1000;
		mFalling = false;
	}
	

	public override void Execute(int aStep)
	{
		base.Execute(aStep);

		if(!mFalling)
		{
			if(mCali.rigidbody.velocity.y < 0){
				mFalling = true;
			}
		}
		else if(mFalling)
		{	
			// After the descent starts, a near-zero or rising y velocity counts as landing. It
			// resets the mesh tilt, plays Land and tells the controller the segment is done.
			if(mCali.rigidbody.velocity.y > -.1f)
			{
				mLandFrame = aStep;
				mCali.mMesh.transform.rotation = Quaternion.Euler(0,0,0);
				mCali.Animate("Land", 0);
				mChaseMiniController.SegmentComplete();
			}		
		}
	
	}

	public override void Exit()
	{
		
	}
}
