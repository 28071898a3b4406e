/*
 * Launches Cali the same way as CaliFalling but without any steering, because Execute neither
 * calls the base nor moves toward a target. Rotation constraints are cleared, so the rigidbody is
 * free to turn.
 */
using UnityEngine;

public class ChaseMini_CaliFallingLastSegment : ChaseMini_State
{
	Vector3 mDirection;	
	float mMaxVelocity = 3;
	int mLandFrame = 1000;

	
	
	public override void Enter()
	{
		base.Enter();
		
		mCali.Animate("Glide_Up", 0);
		mCali.mMesh.transform.rotation = Quaternion.Euler(0, 0, -60);
		mCali.rigidbody.constraints = RigidbodyConstraints.None;
		
		Vector3 dirTo = mCali.transform.position - mChaseMiniController.GetCurrentLevelSegment().mStartLocation.transform.position;
		
		// The force here is -10 along x, 1.5 times the jump force upward and -50 along z, so this
		// launch is higher and shorter than CaliFalling's.
		mCali.rigidbody.AddForce(new Vector3(-10, mCali.mJumpForce*1.5f, -50));
		GameObject.Instantiate(mChaseMiniController.mFallingLeavesPrefab, mCali.transform.position, mCali.transform.rotation);
		mLandFrame = 1000;
	}
	

	public override void Execute(int aStep)
	{
		// The landing pose is tied to a fixed step, not to velocity, and no controller transition
		// is made here.
		if(aStep == 40)
		{
			mLandFrame = aStep;
			mCali.mMesh.transform.rotation = Quaternion.Euler(0,0,0);
			mCali.Animate("Land", 0);
		}	
	}

	public override void Exit()
	{
		
	}
}
