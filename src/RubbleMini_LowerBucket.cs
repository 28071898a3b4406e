/*
 * Lowers the bulldozer's bucket: entering starts the lowering animation and sound and clears the
 * chosen sign, each step turns the dozer, and step 60 hands control back to the controller.
 */
using UnityEngine;

public class RubbleMini_LowerBucket : RubbleMini_State
{
	public RubbleMini_LowerBucket()
	{
	}
	
	public override void Enter()
	{
		base.Enter();
		mBulldozer.PlayAnimation("Lower_Front");
		mRubbleMiniController.mCurrentSign = null;																	
		mSoundFX.PlaySoundFXOneShot("dozer", 0.5f);
	}
		
	public override void Execute(int aStep)
	{
		if (aStep == 60)
		{
			mRubbleMiniController.LoweringComplete();
		}
		
		// Aims at (10,0,10) while yaw is under 90 degrees, else at (10,0,-5); RotateTowards turns
		// at most 2 radians per second toward it.
		Vector3 target = new Vector3(10, 0, ((mBulldozer.transform.eulerAngles.y < 90) ? 10 : -5));
		float step = 2 * Time.deltaTime;
		Vector3 newDir = Vector3.RotateTowards(mBulldozer.transform.forward, target, step, 0);
		
		mBulldozer.transform.rotation = Quaternion.LookRotation(newDir);
	}
	
	public override void Exit()
	{
		mBulldozer.mCarryingSnowball = null;
	}
}
