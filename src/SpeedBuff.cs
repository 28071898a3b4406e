/*
 * A timed speed boost for a LeadPup. OnActivate scales the pup's max x velocity and turns on speed
 * particles. Execute adds frame time until mTimeActive has passed, then calls AddBuff(null).
 * OnDeactivate restores the saved speed.
 */
using UnityEngine;

public class SpeedBuff : Buff 
{
	public float mSpeedModifier = 1.2f;

	private float mInitialSpeed;
	private LeadPup mLeadPup;
	private float mElapsedTime;
	public float mTimeActive = 5f;
	public ParticleSystem mSpeedLines;



	public 
	override void OnActivate( LeadPup aLeadpup ) 
	{
		mLeadPup = aLeadpup;
		mElapsedTime = 0;
		mInitialSpeed = mLeadPup.mMaxXVelocity;
		// For example, 10 with the default 1.2 becomes 12, and mInitialSpeed keeps 10 for
		// OnDeactivate.
		mLeadPup.mMaxXVelocity = mInitialSpeed * mSpeedModifier;
		mLeadPup.mSpeedParticles.enableEmission = true;
	}

	public 
	override void OnDeactivate( LeadPup aLeadpup )
	{
		aLeadpup.mMaxXVelocity = mInitialSpeed;
		mLeadPup.mSpeedParticles.enableEmission = false;
	}

	public
	override void Execute()
	{
		// OnActivate must run first, because this uses mLeadPup and relies on mElapsedTime having
		// been reset.
		mElapsedTime += Time.deltaTime;
		if (mElapsedTime >= mTimeActive)
		{
			mLeadPup.AddBuff( null );
		}
	
	}
	
}
