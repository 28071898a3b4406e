/*
 * Rejects a picked-up object that is not trash. The claw returns and the object spins in a way
 * that depends on its type. It is then thrown back to its own item location with a splash, and the
 * pup walks back to start, with timing set by the step numbers in Execute.
 */
using System.Collections;
using UnityEngine;


/// <summary>
/// RockyMini_DroppingWrongObject is where an item that is not trash is thrown back into the water
/// </summary>
public class RockyMini_DroppingWrongObject : RockyMini_State  
{

	int mSpinCount;

	public RockyMini_DroppingWrongObject() { }
	
	public override void Enter() 
	{
		
		base.Enter();
		
		Time.timeScale = 1;
		
		mLeadPup.Animate("Idle" , 0f);
		mRockyMiniController.mClawAnimation.Play("Return_"+mRockyMiniController.mCurrentDirection);
		mRockyMiniController.mClawAnimation["Return_"+mRockyMiniController.mCurrentDirection].speed = 2f;
		
		mSoundFXPlayer.PlaySoundFX("wrong", false, true);
		
		mSpinCount = 0;
		
		Spin();
	}	
	
	
	/// <summary>
	/// Turtles play their own Happy clip. Fish roll twice around z and every other type turns twice
	/// around y over one second, since iTween RotateBy amounts are full turns.
	/// </summary>
	private void Spin()
	{
		if(mRockyMiniController.mCurrentObject.mType == RockyMini_Object.RockyMini_ObjectType.turtle)
		{
			mRockyMiniController.mCurrentObject.mAnimation.Play("Happy");
		}
		else if(mRockyMiniController.mCurrentObject.mType == RockyMini_Object.RockyMini_ObjectType.fish)
		{
			Hashtable lArgs = new Hashtable();
			lArgs.Add("looptype"	, iTween.LoopType.none);
			lArgs.Add("z"			, 2);
			lArgs.Add("time"		, 1f);
			iTween.RotateBy(mRockyMiniController.mCurrentObject.gameObject, lArgs);
		}
		else
		{
			Hashtable lArgs = new Hashtable();
			lArgs.Add("looptype"	, iTween.LoopType.none);
			lArgs.Add("y"			, 2);
			lArgs.Add("time"		, 1f);
			iTween.RotateBy(mRockyMiniController.mCurrentObject.gameObject, lArgs);
		}
		
	}
	
	void LobObject()
	{
		
		// The target is one unit below the location the object came from, and easeInBack pulls the
		// object back slightly before it flies.
		Vector3 lDestination = new Vector3(mRockyMiniController.mCurrentObject.mItemLocation.transform.position.x, 
			mRockyMiniController.mCurrentObject.mItemLocation.transform.position.y-1, 
			mRockyMiniController.mCurrentObject.mItemLocation.transform.position.z);
		
		float kMoveTime			= 0.75f;
		
		iTween.MoveTo(mRockyMiniController.mCurrentObject.gameObject, iTween.Hash("position", lDestination,
			"time", kMoveTime,
			"easeType", iTween.EaseType.easeInBack));

	}
	
	public override void Execute(int aStep) 
	{
		
		base.Execute(aStep);
		
		// Step 60 throws, step 90 splashes and step 120 leaves. The object remains its location's
		// mCurObject, which does not block the win check because it is not trash.
		if(aStep == 60)
		{
			LobObject();
		}
		if(aStep == 90)
		{
			mRockyMiniController.mCurrentObject.mItemLocation.mSplash.Play();
			
			mSoundFXPlayer.PlaySoundFXOneShot("splash", 0.5f);
		}
		if(aStep == 120)
		{
			mRockyMiniController.EnterWalkToStart();
		}
	}
	
	
	
    public override void Exit() 
	{
		
	}
}
