/*
 * Idle state before the pile is clicked. Each step halves the helicopter's x velocity and,
 * whenever the step is a multiple of 600, plays the intro7 prompt.
 */
using UnityEngine;
using strange.extensions.injector;
using PawPatrolEnums;

public class SkyeMini_WaitingForClick : SkyeMini_State
{
	public override void Enter ()
	{
		base.Enter ();
	}
	
	public override void Execute (int aStep)
	{
		
		mHelicopter.rigidbody.velocity = new Vector3(mHelicopter.rigidbody.velocity.x * 0.5f, mHelicopter.rigidbody.velocity.y, mHelicopter.rigidbody.velocity.z);		

		if(aStep % 600 == 0)
		{
			mSoundFX.PlaySoundFX("intro7", true, false);
		}


	}
	
	public override void Exit ()
	{
	}
}
