/*
 * A clickable achievement. Constructor pauses the snow particles. DoAnimation starts the
 * particles, sounds and sled animations, enters the watching state with 40, and starts a counter
 * that FixedUpdate advances.
 */
using UnityEngine;
using System.Collections;

public class PawPatrol_MarshallSled : PawPatrol_ClickableAchievement 
{
	public Animation mMarshallAnim;
	public Animation mSledAnim;
	public ParticleSystem mSnowParticles;

	/// <summary>
	/// -1 means not started; DoAnimation resets it to 0, so each call replays the later sound.
	/// </summary>
	int mAnimatingFrames = -1;
	

	public 
	override void Constructor( Hashtable aObject )
	{
		base.Constructor( aObject );
		mSnowParticles.Pause();
	}

	protected 
	override void DoAnimation() 
	{
		mAnimatingFrames = 0;
		mSnowParticles.Play();
		mSoundFXPlayer.PlaySoundFX("marshall_sled_1", true, false );
		mSoundFXPlayer.PlaySoundFX("marshall_achieve", true, false );
		mMarshallAnim.Play("RidingSled");
		mSledAnim.Play();

		mGameplayController.EnterWatchingAnimationState( 40 );
	}

	void FixedUpdate()
	{
		if ( mAnimatingFrames > -1 )
			mAnimatingFrames++;
		// This counts fixed steps: with Unity's default 0.02 s step, the second sled sound plays
		// 4.8 s after DoAnimation.
		if ( mAnimatingFrames == 240 )
			mSoundFXPlayer.PlaySoundFX("marshall_sled_2",true, false );
	}
}
