/*
 * Drops the carried object into the bin. On entry the claw plays its drop clip and the object is
 * lobbed toward the bin. At fixed steps the claw then returns and is hidden, and control passes to
 * walking back to start.
 */
using UnityEngine;


/// <summary>
/// RockyMini_DroppingObject is where the held item is dropped into the bin
/// </summary>
public class RockyMini_DroppingObject : RockyMini_State  
{
	
	bool mFoundObject;
	int mFoundFrameCount;

	public RockyMini_DroppingObject( ) { }
	
	public override void Enter() 
	{
		base.Enter();
		
		Time.timeScale = 1;
		
		mLeadPup.Animate("Idle" , 0f);
		// The clip name is a prefix plus mCurrentDirection, and a missing clip makes the speed
		// lookup null; speed 2 plays the clip at double rate.
		mRockyMiniController.mClawAnimation.Play("Drop_Front_"+mRockyMiniController.mCurrentDirection);
		mRockyMiniController.mClawAnimation["Drop_Front_"+mRockyMiniController.mCurrentDirection].speed = 2f;
		mFoundObject = false;
		
		// The target keeps the bin's x and z but sits one unit below the object's current height.
		mRockyMiniController.mCurrentObject.LobToPosition(new Vector3(mRockyMiniController.mCurrentBin.transform.position.x, mRockyMiniController.mCurrentObject.transform.position.y-1, mRockyMiniController.mCurrentBin.transform.position.z));
		
		mSoundFXPlayer.PlaySoundFX("good", false, true);
	}	
	
	public override void Execute(int aStep) 
	{
		
		base.Execute(aStep);
		
		// For steps below 20 the object is also set to the claw position on each step.
		if(aStep < 20)
		{
			
			mRockyMiniController.MoveObjectWithClaw();
			
		}
		if(aStep == 30)
		{
			mRockyMiniController.mClawAnimation.Play("Return_"+mRockyMiniController.mCurrentDirection);
			mRockyMiniController.mClawAnimation["Return_"+mRockyMiniController.mCurrentDirection].speed = 2f;
		}					
		if(aStep == 34)
		{
			// The NO_RENDER layer hides the claw; RockyMini_PickingUpObject puts it back on the
			// character layer.
			PawPatrol_Utils.SetLayerRecursively(mRockyMiniController.mClawAnimation.gameObject , PawPatrol_Layers.NO_RENDER);

			mRockyMiniController.EnterWalkToStart();	
		}
		
	}
	
	
	
    public override void Exit() 
	{
		
	}
}
