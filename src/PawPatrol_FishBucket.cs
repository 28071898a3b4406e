/*
 * A ground object that plays the bucket's Dump animation and a bucket sound on every landing or
 * run.
 */
using UnityEngine;

public class PawPatrol_FishBucket : PawPatrol_GroundObject 
{
	public Animation mFishBucketAnimation;

	public override void LandedOn( Level aLevel ) 
	{
		DoAnimation();
	}
	public override void RunOn( Level aLevel ) 
	{
		DoAnimation();
	}
	
	void DoAnimation()
	{
		mFishBucketAnimation.Play("Dump");
		mSoundFXPlayer.PlaySoundFXOneShot("bucket", 0.5f );
	}
}
