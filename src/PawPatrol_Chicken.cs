/*
 * A clickable achievement whose chicken sits still showing one frame until claimed, then gets its
 * rigidbody loosened, plays a sound and switches to a 13-frame skiing loop while gameplay watches
 * for 60 steps.
 */
using UnityEngine;
using System.Collections;

public class PawPatrol_Chicken : PawPatrol_ClickableAchievement
{
	public AnimatedTextureExtendedUV mAnimatedTexture;
	public Rigidbody mRigidBody;
	
	public override void Constructor(Hashtable aObject)
	{
		base.Constructor(aObject);
		
		mAnimatedTexture.fps = 25;
		// The sheet is read as 5 rows by 3 columns at 25 frames per second.
		mAnimatedTexture.rowCount = 5;
		mAnimatedTexture.colCount = 3;
		
		// A length of 1 keeps the idle pose on a single frame.
		mAnimatedTexture.AddAnimation("Idle", 0, 0, 1, true, string.Empty);
		mAnimatedTexture.AddAnimation("Skiing", 0, 0, 13, true, string.Empty);
		
		mAnimatedTexture.PlayAnimation("Idle");
	
	}
	
	protected override void DoAnimation() 
	{
		// Assigning the constraints replaces whatever the body had, leaving only X and Y rotation
		// frozen so position and Z rotation are free.
		mRigidBody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
		mSoundFXPlayer.PlaySoundFX("chicken", true, false);
		mAnimatedTexture.PlayAnimation("Skiing");
		mGameplayController.EnterWatchingAnimationState(60);
	}
	
}
