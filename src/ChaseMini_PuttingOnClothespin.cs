using UnityEngine;

/// <summary>
/// Plays the clothespin and stop-sneezing animations with a relief sound, then runs on fixed
/// Execute steps. At step 30 the clothespin goes to the character layer, at 35 the pup idles, and
/// at 135 the mini-game completes.
/// </summary>
public class ChaseMini_PuttingOnClothespin : ChaseMini_State
{
	
	
	public override void Enter()
	{
		
		mCali.Animate("Clothespin",0);
		mLeadPup.Animate("Sneeze_Stop", 0);
		
		mSoundFX.PlaySoundFX("relief", false, false);
	}
	
	public override void Execute(int aStep)
	{

		if (aStep == 30)
			PawPatrol_Utils.SetLayerRecursively(mChaseMiniController.mClothespin, PawPatrol_Layers.CHARACTER_LAYER); 
		
		
		if (aStep == 35)
			mLeadPup.Animate("Idle", 1f);
		
		else if (aStep == 135)
		{
			mChaseMiniController.EnterMiniGameComplete();
		}
	}
	
	public override void Exit()
	{
		
	}
}
