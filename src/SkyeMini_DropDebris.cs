/*
 * Plays the drop animation and clears the current sign. Then, at set steps, it releases the debris
 * (3), plays the impact sound (30) and reports lowering complete (59), keeping any debris still
 * held at the claw.
 */
using UnityEngine;
using strange.extensions.injector;

public class SkyeMini_DropDebris : SkyeMini_State
{
	public override void Enter ()
	{
		base.Enter ();
		
		mHelicopter.PlayAnimation("Drop",2f);
		mSkyeMiniController.mCurrentSign = null;
	}
	
	public override void Execute (int aStep)
	{
		if (aStep == 3)
		{
			mSkyeMiniController.ReleaseDebris();
		}
		
		if(aStep == 30)
		{
			mSoundFX.PlaySoundFXOneShot("log_impact", 0.5f);
		}
		
		if(aStep == 59)
		{
			mSkyeMiniController.LoweringComplete();
		}
		
		if(mHelicopter.mCarryingDebris != null)
		{
			mHelicopter.mCarryingDebris.transform.position = mHelicopter.mClawLocation.transform.position;
		}
		
	}
	
	
	public override void Exit ()
	{
	}
}
