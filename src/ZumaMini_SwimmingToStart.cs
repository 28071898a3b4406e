/*
 * Swims back to the controller's start position with light rotation turned off, then enters
 * searching; the target is set before base.Enter runs.
 */
using UnityEngine;

public class ZumaMini_SwimmingToStart : ZumaMini_SwimmingTo 
{
	private new Vector3 mDirection;
	private new float mMaxVelocity = 3;
	
	public override void Enter ()
	{
		Time.timeScale = 1;
		
		mUpdateLightRotation = false;
		
		mTargetTransform = mZumaMiniController.mStartPosition.transform;
		
		base.Enter ();
	}
	
	public override void Execute( int aStep )
	{
		base.Execute( aStep );
	}
	

	public override void Exit ()
	{

	}
	
	protected override void ReachedDestination()
	{
		mZumaMiniController.EnterSearching();
	}
}
