/*
 * Swims to the controller's mCurrentObject, which must be set before Enter, and calls FoundObject
 * once within 0.7 units.
 */
using UnityEngine;

public class ZumaMini_SwimmingToObject : ZumaMini_SwimmingTo 
{
	private new Vector3 mDirection;
	private new float mMaxVelocity = 3;
	
	public override void Enter ()
	{
		base.Enter ();
		
		Time.timeScale = 1;
		
		mTargetTransform = mZumaMiniController.mCurrentObject.transform;
		
		mDistThreshold = .7f;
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
		mZumaMiniController.FoundObject();
	}
}
