/*
 * Waits for the player to choose a sign by tilting the device, pressing a side button or touching
 * a sign, then checks that choice against the carried snowball's boulder flag.
 */
using UnityEngine;

public class RubbleMini_WaitingForSign : RubbleMini_State
{
	private Vector3 mDirection;			// direction in which to move
	private float mVariation;
	private float mMaxVelocity = 3;		// max velocity
	
	public RubbleMini_WaitingForSign()
	{
	}
	
	public override void Enter()
	{
		base.Enter();
		
		Time.timeScale = 1;
		// Cleared on entry so that no earlier choice counts.
		mRubbleMiniController.mCurrentSign = null;
	}
	
	public override void Execute(int aStep)
	{
		base.Execute(aStep);
		
		if (aStep % 300 == 0)
		{
			mSoundFX.PlaySoundFX("hint", true, false);		
		}
		
		bool rightWasPressed = false;
		bool leftWasPressed = false;
		
		// Tilt counts only past 0.15 along x; a negative value picks left.
		if (Mathf.Abs(Input.acceleration.x) > 0.15f)
		{
			if (Input.acceleration.x < 0)
			{
				leftWasPressed = true;						
			}
			else
			{
				rightWasPressed = true;
			}
		}
		
				
		// Right is tested first, so it wins when both sides are active.
		if (rightWasPressed == true || mRubbleMiniController.mRightButtonPressed == true || mRubbleMiniController.mRightSign.mBeingTouched == true)
		{
			mRubbleMiniController.mCurrentSign = mRubbleMiniController.mRightSign;			
		}
		else if (leftWasPressed == true || mRubbleMiniController.mLeftButtonPressed == true || mRubbleMiniController.mLeftSign.mBeingTouched == true)
		{
			mRubbleMiniController.mCurrentSign = mRubbleMiniController.mLeftSign;			
		}
		
		if (mRubbleMiniController.mCurrentSign != null)
		{
			// Needs the bulldozer to be carrying a snowball; a matching sign starts carrying it
			// there.
			if (mRubbleMiniController.mCurrentSign.mIsBoulder == mBulldozer.mCarryingSnowball.mIsBoulder)
			{
				mRubbleMiniController.EnterCarryingSnowball();		
			}
			else
			{
				// While a voice line plays, the wrong choice stays set and is checked again next
				// step, so the wrong sound plays once the line ends.
				if (mRubbleMiniController.voPlaying == false)
				{
					mRubbleMiniController.PlayWrongSound();
					mRubbleMiniController.mCurrentSign = null;
				}
			}
		}
	}
}
