/*
 * A clickable achievement. Constructor sets up a 5 by 5 texture layout with Idle, Clean and Hold
 * animations and shows Idle. DoAnimation starts the snow particles and sound, plays Clean and
 * enters the watching state with 60.
 */
using UnityEngine;
using System.Collections;

public class PawPatrol_SnowMonster : PawPatrol_ClickableAchievement 
{
	public AnimatedTextureExtendedUV mAnimatedTexture;
	public ParticleSystem mSnowParticles;
	
	public 
	override void Constructor( Hashtable aObject )
	{
		base.Constructor( aObject );
		mAnimatedTexture.fps = 25;
		mAnimatedTexture.rowCount = 5;
		mAnimatedTexture.colCount = 5;		
		mAnimatedTexture.AddAnimation("Idle",4,4,1,true, string.Empty);
		mAnimatedTexture.AddAnimation("Clean",0,0,23,false, "Hold");
		mAnimatedTexture.AddAnimation("Hold",4,3,1,true, string.Empty);
		mAnimatedTexture.PlayAnimation("Idle");
	}
	
	protected 
	override void DoAnimation()
	{
		mSnowParticles.Play();
		mSoundFXPlayer.PlaySoundFX( "snowmonster", true, false );
		mAnimatedTexture.PlayAnimation("Clean");
		mGameplayController.EnterWatchingAnimationState( 60 );
	}

}
