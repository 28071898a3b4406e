/*
 * A ground object that plays its animation and particles on each landing or run. A coroutine then
 * starts a looping whale sound 2.6 s later and stops it 2.4 s after that.
 */
using UnityEngine;
using System.Collections;

public class PawPatrol_Whale : PawPatrol_GroundObject {
	
	public Animation mAnim;
	public ParticleSystem mParticles;

	bool animDidPlay = false;
	
	public override void LandedOn( Level aLevel ) 
	{
		DoAnimation ();
	}
	public override void RunOn( Level aLevel ) 
	{
		DoAnimation ();
	}
	
	void DoAnimation()
	{
		mAnim.Play ();
		mParticles.Play ();

		StartCoroutine( WaitToPlay() );
	}

	IEnumerator WaitToPlay()
	{
		yield return new WaitForSeconds(2.6f);
		
		AudioSource tmpSrc = mSoundFXPlayer.PlaySoundFXOneShot ("whale", 0.5f);
		// Looping is switched on, so the Stop below ends the sound, 5 s after DoAnimation.
		tmpSrc.loop = true;
		
		yield return new WaitForSeconds(2.4f);
		
		tmpSrc.Stop();
	}
}
