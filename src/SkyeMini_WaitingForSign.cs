/*
 * Waits, holding debris, for the player to choose a sign by tilt, on-screen button or touch, and
 * replays a hint every 600 steps. Once a sign is chosen it enters the carrying state if the sign's
 * boulder flag matches the debris. If not, it clears the choice and plays the wrong sound, unless
 * a voice-over is playing.
 */
using UnityEngine;
using strange.extensions.injector;
using PawPatrolEnums;

public class SkyeMini_WaitingForSign : SkyeMini_State
{
	private Vector3 mDirection;
	private float mMaxVelocity = 3f;
	private float mVariation;
    
    public override void Enter ()
	{
		base.Enter ();
		
		mHelicopter.PlayAnimation("Carry_Idle",1f);
        
        Time.timeScale = 1f;
	}
	
	public override void Execute (int aStep)
	{
		base.Execute(aStep);
		
		if(aStep % 600 == 0)
		{
			mSoundFX.PlaySoundFX("hint", true, false);
		}
        
		bool left = false;
		bool right = false;
		// A tilt beyond 0.15 in x picks a side, so -0.3 means left. Right inputs are checked
		// first, so they win when both sides are active.
		if(Mathf.Abs(Input.acceleration.x) > .15f)
		{
			if(Input.acceleration.x < 0)
			{
				left = true;
			}
			else
			{
				right = true;
			}	
		}
		
		
		if(right || mSkyeMiniController.mRightButtonPressed || mSkyeMiniController.mRightSign.mBeingTouched)
		{
			mSkyeMiniController.mCurrentSign = mSkyeMiniController.mRightSign;
		}
		else if(left || mSkyeMiniController.mLeftButtonPressed || mSkyeMiniController.mLeftSign.mBeingTouched)
		{
			mSkyeMiniController.mCurrentSign = mSkyeMiniController.mLeftSign;
		}

		if(mHelicopter.mCarryingDebris != null)
		{
			mHelicopter.mCarryingDebris.transform.position = mHelicopter.mClawLocation.transform.position;
		}
		
		if(mSkyeMiniController.mCurrentSign != null)
		{
			// This reads the held debris, so the state relies on PickupDebris having set it.
			if(mSkyeMiniController.mCurrentSign.mIsBoulder == mHelicopter.mCarryingDebris.mIsBoulder)
			{
				mSkyeMiniController.EnterCarryingDebris();
			}
			else
			{
				if(!mSkyeMiniController.voPlaying)
				{
					Debug.Log("WRONG");

					mSkyeMiniController.mCurrentSign = null;
					mSkyeMiniController.PlayWrongSound();
				}
			}
		}
	}
}
