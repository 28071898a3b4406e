/*
 * A clickable achievement that starts a particle system, plays a whistle and a horn, and enters
 * the watching state with 120; its Constructor only defers to the base.
 */
using UnityEngine;
using System.Collections;

public class PawPatrol_TrainEngine : PawPatrol_ClickableAchievement
{
	public ParticleSystem mParticleSystem;

	public 
	override void Constructor( Hashtable aObject )
	{
		base.Constructor( aObject );
	}
	
	protected 
	override void DoAnimation()
	{
		mParticleSystem.Play();
		mSoundFXPlayer.PlaySoundFXOneShot("train_whistle",0.5f);
		mSoundFXPlayer.PlaySoundFX("horn", true, false );



		mGameplayController.EnterWatchingAnimationState( 120 );
	}
}
