/*
 * A clickable achievement shown as a sprite-sheet character that idles until claimed, then waves,
 * plays a sound and holds gameplay in a 60-step watching state.
 */
using System.Collections;
using UnityEngine;

public class PawPatrol_Captain : PawPatrol_ClickableAchievement
{
	public AnimatedTextureExtendedUV mAnimatedTexture;
	
	public override void Constructor(Hashtable aObject)
	{
		// The base Constructor supplies the controller and sound player that DoAnimation uses.
		base.Constructor(aObject);
		
		// The sheet is read as 7 rows by 15 columns, played at 25 frames per second.
		mAnimatedTexture.fps = 25;
		mAnimatedTexture.rowCount = 7;
		mAnimatedTexture.colCount = 15;
		
		mAnimatedTexture.AddAnimation("Idle", 0, 0, 24, true, string.Empty);
		mAnimatedTexture.AddAnimation("WaveLoop", 3, 13, 46, true, string.Empty);
		// Of the three animations, only this non-looping one names a follow-on animation
		// ("WaveLoop") as its last argument.
		mAnimatedTexture.AddAnimation("Waving", 1, 8, 32, false, "WaveLoop");
		
		mAnimatedTexture.PlayAnimation("Idle");
	}
	
	protected override void DoAnimation()
	{
		mSoundFXPlayer.PlaySoundFX("turbot", true, false);
		mAnimatedTexture.PlayAnimation("Waving");
		mGameplayController.EnterWatchingAnimationState(60);
	}
}
