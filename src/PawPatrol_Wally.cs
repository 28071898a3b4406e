/*
 * A clickable achievement. Constructor sets up a texture of 6 rows and 8 columns, registers Idle,
 * BobLoop and Rise, and shows Idle. DoAnimation plays two sounds and Rise, then enters the
 * watching state with 60.
 */
using UnityEngine;
using System.Collections;

public class PawPatrol_Wally : PawPatrol_ClickableAchievement
{
	public AnimatedTextureExtendedUV mAnimatedTexture;
	public 
	override void Constructor( Hashtable aObject )
	{
		base.Constructor( aObject );
		mAnimatedTexture.fps = 25;
		mAnimatedTexture.rowCount = 6;
		mAnimatedTexture.colCount = 8;		
		mAnimatedTexture.AddAnimation("Idle",0,0,1,true, string.Empty);
		mAnimatedTexture.AddAnimation("BobLoop",2,2,29,true, string.Empty);
		mAnimatedTexture.AddAnimation("Rise",0,0,18,false, "BobLoop");
		mAnimatedTexture.PlayAnimation("Idle");
	}

	protected 
	override void DoAnimation()
	{
		mSoundFXPlayer.PlaySoundFX( "wally", true, false );
		mSoundFXPlayer.PlaySoundFXOneShot("walrus", 0.5f);
		mAnimatedTexture.PlayAnimation("Rise");
		mGameplayController.EnterWatchingAnimationState( 60 );
	}
}
