/*
 * Sneezes on entry, moves to Cali falling at step 37, and on exit sends the chase camera to the
 * current segment's camera position.
 */
using UnityEngine;

public class ChaseMini_CorrectTree : ChaseMini_State 
{
	public override void Enter ()
	{
		mLeadPup.Animate("Sneeze", 0);
		
		mChaseMiniController.mSoundFXPlayer.PlaySoundFX("sneeze", true,false);
		
	}
	
	public override void Execute (int aStep)
	{
		if( aStep == 37)
		{
			mChaseMiniController.EnterCaliFalling();
		}
	}
	
	public override void Exit ()
	{
		mCamera.mDestination = mChaseMiniController.GetCurrentLevelSegment().mCameraPosition;
	}
}
