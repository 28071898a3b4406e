/*
 * A clickable achievement. Constructor registers the Idle, Rise and Waving texture animations,
 * shows Idle, and starts an endless vertical bob. DoAnimation plays the mayor sound and Rise, then
 * enters the watching state with 60.
 */
using UnityEngine;
using System.Collections;

public class PawPatrol_Mayor : PawPatrol_ClickableAchievement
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
		mAnimatedTexture.AddAnimation("Rise",0,0,17,false, "Waving");
		mAnimatedTexture.AddAnimation("Waving",2,5,30,true, string.Empty);
		mAnimatedTexture.PlayAnimation("Idle");

		// With pingPong, the object moves up 0.2 over 1 s, then back down, repeating for as long
		// as the tween lives.
		iTween.MoveBy(gameObject, iTween.Hash("y", .2f,"time", 1f,"EaseType","linear", "LoopType", iTween.LoopType.pingPong) );

	}

	protected 
	override void DoAnimation()
	{
		mSoundFXPlayer.PlaySoundFX( "mayor", true, false );
		mAnimatedTexture.PlayAnimation("Rise");
		mGameplayController.EnterWatchingAnimationState( 60 );
	}
}
