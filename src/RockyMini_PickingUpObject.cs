/*
 * Grabs the current object. The claw is shown and opens, closes on the object, stops its bobbing
 * and lifts it, and then the object's mIsTrash flag chooses the next state.
 */
using UnityEngine;

/// <summary>
/// RockyMini_PickingUpObject is the state where the claw picks up the chosen object and decides whether it is trash
/// </summary>
public class RockyMini_PickingUpObject : RockyMini_State  
{
	bool mFoundObject;
	int mFoundFrameCount;
	
	public RockyMini_PickingUpObject( ) { }
	
	public override void Enter() 
	{
	
		base.Enter();
		
		Time.timeScale = 1;
		
		mLeadPup.Animate("Idle" , 0f);
		mRockyMiniController.mClawAnimation.Play("Open_"+mRockyMiniController.mCurrentDirection);
		mRockyMiniController.mClawAnimation["Open_"+mRockyMiniController.mCurrentDirection].speed = 2f;
		
		mFoundObject = false;
		
		// Putting the claw on the character layer makes it visible again after
		// RockyMini_DroppingObject moved it to NO_RENDER.
		PawPatrol_Utils.SetLayerRecursively(mRockyMiniController.mClawAnimation.gameObject , PawPatrol_Layers.CHARACTER_LAYER);
	}
	
	
	public override void Execute(int aStep) 
	{
		
		base.Execute(aStep);
		
		if(aStep == 30)
		{
			//at the object, pick it up
			mRockyMiniController.mClawAnimation.Play("Pickup_"+mRockyMiniController.mCurrentDirection);
			mRockyMiniController.mClawAnimation["Pickup_"+mRockyMiniController.mCurrentDirection].speed = 2f;
		}
		if(aStep == 40)
		{
			mRockyMiniController.mCurrentObject.StopBobbing();
		}
		if(aStep == 50)
		{
			mRockyMiniController.mClawAnimation.Play("Lift_"+mRockyMiniController.mCurrentDirection);
			mRockyMiniController.mClawAnimation["Lift_"+mRockyMiniController.mCurrentDirection].speed = 2f;
		}
		
		// From step 51 on, the object is set to the claw position on each step, so it rises with
		// the lift clip.
		if(aStep > 50)
		{	
			mRockyMiniController.MoveObjectWithClaw();
		}
		
		// A non-trash object goes to RockyMini_DroppingWrongObject, which throws it back, while
		// trash moves on to waiting for a bin.
		if(aStep >= 65)
		{
			//go to next state
			if(mRockyMiniController.mCurrentObject.mIsTrash == false)
			{
				mRockyMiniController.EnterDroppingWrongItem();
			}
			else
			{
				mRockyMiniController.EnterWaitingForBin();
			}
		}
		
	}
	
    public override void Exit() 
	{
		
	}
}
