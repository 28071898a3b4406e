/*
 * A clickable goat achievement. Constructor sets the animated texture to 25 fps with 7 rows and 7
 * columns, registers Idle and Flip, and shows Idle. DoAnimation plays the goat sounds and Flip and
 * enters the watching state with 60.
 */
using UnityEngine;
using System.Collections;

public class PawPatrol_Goat : PawPatrol_ClickableAchievement
{
	public AnimatedTextureExtendedUV mAnimatedTexture;

	public 
	override void Constructor( Hashtable aObject )
	{
		base.Constructor( aObject );
		mAnimatedTexture.fps = 25;
		mAnimatedTexture.rowCount = 7;
		mAnimatedTexture.colCount = 7;		
		mAnimatedTexture.AddAnimation("Idle",0,0,1,true, string.Empty);
		mAnimatedTexture.AddAnimation("Flip",0,1,43,false, "Idle");
		mAnimatedTexture.PlayAnimation("Idle");
	}

	protected 
	override void DoAnimation()
	{
		mSoundFXPlayer.PlaySoundFX( "goat", true, false );
		mSoundFXPlayer.PlaySoundFXOneShot("baa", 0.5f );
		mAnimatedTexture.PlayAnimation("Flip");
		mGameplayController.EnterWatchingAnimationState( 60 );
	}
}
