/*
 * A pup state that damps horizontal motion and eases rotation back to upright, then sends the pup
 * to walk after a set number of steps.
 */
using UnityEngine;

public class PupState_DazedState : PupState
{
	protected int mDazedSteps = 100;
	
	public override void Enter()
	{
		mPup = (LeadPup)mPuppet;
		
		base.Enter();
	}
	
	public override void Execute (int aStep)
	{
		base.Execute (aStep);
		
		// Force opposes the current motion, with a dead zone of ±0.1: at velocity.x -2 the force
		// is +32.4, and at 0.05 none is applied.
		float forceMult = 0;
		if(mPup.transform.rigidbody.velocity.x < -0.1f)
		{
			forceMult = 32.4f;
		}
		else if(mPup.transform.rigidbody.velocity.x > 0.1f) 
		{
			forceMult = -32.4f;
		}
		
		mPup.transform.rotation = Quaternion.Lerp(mPup.transform.rotation, Quaternion.identity ,Time.deltaTime * 2.8f );
		
		mPup.rigidbody.AddForce(new Vector3(forceMult ,0,0));
		
		// With the default of 100, the pup leaves on step 100.
		if (aStep >= mDazedSteps)
		{
			StateComplete();
			mPup.Command("walk");
		}
	}
}
