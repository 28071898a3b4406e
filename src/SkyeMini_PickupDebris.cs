/*
 * Lowers the hook. At step 50 it plays the hook sound, at 59 it raises the hook and has the
 * controller pick up the debris, and at 118 it moves on to waiting for a sign. Any debris held
 * follows the claw on every step.
 */
using UnityEngine;
using strange.extensions.injector;

public class SkyeMini_PickupDebris : SkyeMini_State
{
	public override void Enter ()
	{
		base.Enter ();
		
		mHelicopter.PlayAnimation("Lower_Hook",2f);
		
		mSoundFX.PlaySoundFXOneShot("hook_down", 0.5f);
	}
	
	public override void Execute (int aStep)
	{
		if (aStep == 50)
		{
			mSoundFX.PlaySoundFXOneShot("hook", 0.5f);
		}
		
		if(aStep == 59)
		{
			mHelicopter.PlayAnimation("Raise_Hook",2f);
			mSoundFX.PlaySoundFXOneShot("hook_up", 0.5f);
			mSkyeMiniController.PickupDebris();
		}
		else if(aStep == 118)
		{
			mSkyeMiniController.EnterWaitingForSign();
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
