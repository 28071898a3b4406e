/*
 * Picks up a snowball in two phases, chosen by whether the bulldozer already carries one: before,
 * it tilts and at step 40 grabs and plays the raise animation; after, the snowball is pinned to
 * the bucket and step 80 moves on to waiting for a sign.
 */
using UnityEngine;

public class RubbleMini_RaiseBucket : RubbleMini_State
{
	public RubbleMini_RaiseBucket()
	{
	}

	public override void Enter()
	{
		base.Enter();
	}
	
	public override void Execute(int aStep)
	{
		if (mBulldozer.mCarryingSnowball == null)
		{
		Vector3 target = new Vector3(-90, 0, 0);
		float step = 2 * Time.deltaTime;
		Vector3 newDir = Vector3.RotateTowards(mBulldozer.transform.forward, target, step, 0);
		
		mBulldozer.transform.rotation = Quaternion.LookRotation(newDir);
		if (aStep == 40)
		{
			mRubbleMiniController.GrabSnowball();
			mBulldozer.PlayAnimation("Raise_Front");
		}
		}
		else
		{
			// Set again every step so the carried snowball follows the bucket.
			mBulldozer.mCarryingSnowball.transform.position = mBulldozer.mBucketLocation.transform.position;
			Vector3 target = new Vector3(10, 0, 0);
			float step = 2 * Time.deltaTime;
			Vector3 newDir = Vector3.RotateTowards(mBulldozer.transform.forward, target, step, 0);
			
			mBulldozer.transform.rotation = Quaternion.LookRotation(newDir);
			if (aStep == 80)
			{
				mRubbleMiniController.EnterWaitingForSign();
			}
		}
	}
	
	public override void Exit()
	{
	}
}
